/*
 * History query for several customers over a date range. No constructor sets version, so it is
 * null unless assigned, and customerCount is not derived from customerList.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class ContentProvidingHistoryBatchRequest
    {
        public string version;
        public int serviceId;
        public string servicePassword;
        public string searchStartDate;
        public string searchEndDate;
        public int customerCount;
        public List<CustomerItem> customerList; 
    }
}
