/*
 * Request carrying ContentSupplyHistorySummary entries. The constructor sets version to "2.1" from
 * MSG_VER_CNTN_DETAIL_INFO_REQ, and the list stays null until the caller assigns it.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class ContentDetailInfoRequest
    {
        public string version;
        public int serviceId;
        public string servicePassword;
        public List<ContentSupplyHistorySummary> contentSupplyHistorySummaryList;

        public ContentDetailInfoRequest()
        {
            this.version = MessageVersion.MSG_VER_CNTN_DETAIL_INFO_REQ;
        }
    }
}
