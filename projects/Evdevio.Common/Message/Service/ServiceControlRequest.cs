using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    /// <summary>
    /// Sends ServiceControlItem operations with version "2.0". The list starts null, so the caller
    /// must create it before adding items.
    /// </summary>
    public class ServiceControlRequest
    {
        public string version;
        public int serviceId;
        public string servicePassword;

        public List<ServiceControlItem> serviceControlItemList;

        public ServiceControlRequest()
        {
            this.version = MessageVersion.MSG_VER_SVC_CONTROL_REQ;
        }
    }
}
