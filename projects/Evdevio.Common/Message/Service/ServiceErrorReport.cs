/*
 * Error report whose only constructor needs a program id. It captures the OS and runtime versions
 * from Environment when the object is created, and the caller fills the remaining fields. Version
 * comes from MSG_VER_PROG_ERROR_RPT, not MSG_VER_SVC_ERROR_RPT, though both are "2.0".
 */
using System;

namespace Evdevio.Message.Service
{
    public class ServiceErrorReport
    {
        public ServiceErrorReport(string progId)
        {
            this.version = MessageVersion.MSG_VER_PROG_ERROR_RPT;
            this.osVersion = Environment.OSVersion.ToString();
            this.frameworkVersion = Environment.Version.ToString();
            this.progId = progId;
        }

        public string version; //"version": "2.0"
        public string progId; //"progId": PB-HOUSE
        public string clientAppVersion;
        public int serviceId;
        public string osVersion;
        public string frameworkVersion;
        public int serviceDay;
        public int serviceSequence;
        public string localTime;
        public string errorCode;
        public string errorDescription;
    }
}
