/*
 * Pharmacist update and delete bodies, read by InternalMessage for send-prefixed UPD-PMC-DAT and
 * DEL-PMC-DAT ids; replies to both use GeneralRspMsg.
 */
using Evdevio.Data.Model;

namespace Evdevio.Message.Internal
{
    public class PharmacistDataUpdReqMsg
    {
        public long PharmacistId { get; set; }
        public string Name { get; set; }
        public string AliasName { get; set; }

        public string LatestDate { get; set; }

        public bool checkExistsAndInsert { get; set; }

        public PharmacistDataUpdReqMsg()
        {
        }
    }

    public class PharmacistDataDelReqMsg
    {
        public long PharmacistId { get; set; }

        public PharmacistDataDelReqMsg() {
        }
    }
}
