/*
 * Setting download request that carries the local Environment.MachineName. The two-argument
 * constructor chains to the parameterless one, so version and requestPcName are set before
 * serviceId and servicePassword are filled in.
 */
using System;

namespace Evdevio.Message.Service
{
    public class PharmServiceSettingDownloadRequest
    {
        public string version;
        public int serviceId;
        public string servicePassword;
        public string requestPcName;

        public PharmServiceSettingDownloadRequest()
        {
            version = MessageVersion.MSG_VER_DOWNLOAD_SETTING_REQ;
            requestPcName = Environment.MachineName;
        }

        public PharmServiceSettingDownloadRequest(int serviceId, string servicePassword):this()
        {
            this.version = MessageVersion.MSG_VER_DOWNLOAD_SETTING_REQ;
            requestPcName = Environment.MachineName;
            this.serviceId = serviceId;
            this.servicePassword = servicePassword;
        }
    }
}
