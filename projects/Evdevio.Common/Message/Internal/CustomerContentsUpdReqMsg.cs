/*
 * Body for a send-prefixed UPD-CUS-CNTN id; ContentCategory is a public field, not a property.
 */
namespace Evdevio.Message.Internal
{
    public class CustomerContentsUpdReqMsg
    {
        public long CustomerId   { get; set; }
        public string IssueDate   { get; set; }
        public long ContentSeq { get; set; }
        public string ContentCategory;

        public CustomerContentsUpdReqMsg()
        {
        }
    }
}
