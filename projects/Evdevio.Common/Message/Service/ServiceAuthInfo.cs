/*
 * Service credentials and print options for usage-auth and reissue requests. The constructor
 * creates an empty requestServiceTypeList, so codes can be added at once. The print flags are
 * strings, not bool.
 */
using System;
using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class ServiceAuthInfo
    {
        public int serviceId;
        public string servicePassword;
        public List<string> requestServiceTypeList; //Array(3) [ "MBCD001","DTSL002" 
        public string printPaperType;
        public string singlePagePrintFlag;
        public string dtsDirectPrintFlag;

        public ServiceAuthInfo() {
            this.requestServiceTypeList = new List<string>();
        }
    }
}
