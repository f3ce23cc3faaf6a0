/*
 * Batch history reply whose items each pair a customerSeq with a list of ContentPrividingHistory
 * records. customerSeq is an int here but a string in CustomerItem, so matching the two needs a
 * conversion.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class ContentProvidingHistoryBatchResponse
    {
        public string version;
        public string result;
        public string resultCode;
        public string resultDesc;

        public int customerCount;
        public List<CustomerHistoryItem> customerHistoryItemList;
    }

    public class CustomerHistoryItem
    {
        public int customerSeq;
        public List<ContentPrividingHistory> contentPrividingHistoryList; 
    }
}
