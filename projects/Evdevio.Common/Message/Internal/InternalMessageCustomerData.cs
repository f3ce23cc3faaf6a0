/*
 * Customer query and update message bodies. InternalMessage reads the request and reply pair for
 * QRY-CUS-DAT, and reads CustomerDataUpdReqMsg for both send-prefixed UPD-CUS-DAT and RPT-CUS-DAT.
 */
using System.Collections.Generic;
using Evdevio.Data.Model;

namespace Evdevio.Message.Internal
{
    public class CustomerDataQryRspMsg
    {
        public string Result { get; set; }
        public string ResultCode { get; set; }
        public string ResultDesc { get; set; }
        public int DataCount { get; set; }
        public List<Customer> CustomerList { get; set; }

        public CustomerDataQryRspMsg()
        {
        }
    }

    public class CustomerDataQryReqMsg
    {
        public string QryCondition { get; set; }
        public long CustomerId { get; set; }
        public string Name { get; set; }
        public string BirthDate { get; set; }
        public string GenderCode { get; set; }
    }

    public class CustomerDataUpdReqMsg
    {

        public long CustomerId { get; set; }
        public string Name { get; set; }
        public string BirthDate { get; set; }
        /// <summary>
        /// GenderCode is a public field, while its neighbours are properties.
        /// </summary>
        public string GenderCode;
        public string Memo { get; set; }
        public string LimitedServices { get; set; }
    }
}
