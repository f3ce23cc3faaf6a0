/*
 * Reply body InternalMessage deserializes for a QRY-CUS-CNTN id without the send prefix, pairing
 * the three result fields with a counted list of contents.
 */
using Evdevio.Data.Model;
using System.Collections.Generic;

namespace Evdevio.Message.Internal
{
    public class CustomerContentsQryRspMsg
    {
        public string Result { get; set; }
        public string ResultCode { get; set; }
        public string ResultDesc { get; set; }
        public int DataCount { get; set; }
        public List<CustomerContents> ContentsList { get; set; }

        public CustomerContentsQryRspMsg()
        {
        }
    }
}
