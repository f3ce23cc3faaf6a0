/*
 * Customer block sent in usage-auth and reissue requests. No constructor creates
 * limitedServiceType, so the caller must create it.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class CustomerInfo
    {
        public string customerKey;
        public string birthDate;
        public string gender;
        public string nativeFlag;
        public List<string> limitedServiceType;
        public string newCustomer;
    }
}
