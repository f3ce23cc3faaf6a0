/*
 * Single-customer history query over a date range. The constructor uses the "2.0"
 * MSG_VER_CONTENT_HISTORY_REQ, not the "2.1" REQ2 constant.
 */
namespace Evdevio.Message.Service
{
    public class ContentProvidingHistoryRequest
    {
        public string version;
        public int serviceId;
        public string servicePassword;
        public string customerKey;
        public string searchStartDate;
        public string searchEndDate;

        public ContentProvidingHistoryRequest() 
        {
            this.version = MessageVersion.MSG_VER_CONTENT_HISTORY_REQ;
        }
    }
}
