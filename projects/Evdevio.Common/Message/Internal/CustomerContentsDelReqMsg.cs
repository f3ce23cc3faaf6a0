/*
 * Body InternalMessage deserializes for a send-prefixed message id ending in DEL-CUS-CNTN.
 */
namespace Evdevio.Message.Internal
{
    public class CustomerContentsDelReqMsg
    {
        public long CustomerId { get; set; }
        public string IssueDate { get; set; }
        public long ContentSeq { get; set; }

        public CustomerContentsDelReqMsg()
        {
        }
    }
}
