using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    /// <summary>
    /// Control reply: result fields and a list of ServiceControlItem, the same type the request
    /// sends.
    /// </summary>
    public class ServiceControlResponse
    {
        public string version;
        public string result;
        public string resultCode;
        public string resultDesc;
        public List<ServiceControlItem> serviceControlItemList;
    }
}
