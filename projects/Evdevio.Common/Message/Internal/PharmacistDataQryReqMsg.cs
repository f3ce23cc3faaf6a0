/*
 * Body for send-prefixed QRY-PMC-DAT ids; its reply counterpart is PharmacistDataQryRspMsg.
 */
namespace Evdevio.Message.Internal
{
    public class PharmacistDataQryReqMsg
    {
        public string QryCondition { get; set; }
        public long PharmacistId { get; set; }
        public string Name { get; set; }
        public string AliasName { get; set; }

        public PharmacistDataQryReqMsg()
        {

        }
    }
}
