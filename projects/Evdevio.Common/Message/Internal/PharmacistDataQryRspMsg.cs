/*
 * Reply body InternalMessage reads for QRY-PMC-DAT ids without the send prefix: result fields plus
 * a counted list of Pharmacist records.
 */
using System.Collections.Generic;
using Evdevio.Data.Model;

namespace Evdevio.Message.Internal
{
    public class PharmacistDataQryRspMsg
    {
        public string Result { get; set; }
        public string ResultCode { get; set; }
        public string ResultDesc { get; set; }
        public int DataCount { get; set; }
        public List<Pharmacist> PharmacistList { get; set; }

        public PharmacistDataQryRspMsg()
        {
        }
    }
}
