/*
 * Body InternalMessage deserializes for a send-prefixed QRY-CUS-CNTN id; both dates stay plain
 * strings.
 */
namespace Evdevio.Message.Internal
{
    public class CustomerContentsQryReqMsg
    {
        public long CustomerId { get; set; }
        public string IssueStartDate { get; set; }
        public string IssueEndDate { get; set; }

        public CustomerContentsQryReqMsg()
        {
        }
    }
}
