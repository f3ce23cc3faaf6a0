using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    /// <summary>
    /// Status reply: result fields and a list of ServiceControlItem entries.
    /// </summary>
    public class ServiceControlStatusResponse
    {
        public string version;
        public string result;
        public string resultCode;
        public string resultDesc;
        public List<ServiceControlItem> serviceControlItemList;
    }
}
