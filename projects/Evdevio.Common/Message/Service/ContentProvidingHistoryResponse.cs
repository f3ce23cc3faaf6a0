/*
 * Single-customer history reply: the standard result fields and a list of ContentPrividingHistory
 * records.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class ContentProvidingHistoryResponse
    {
        public string version;
        public string result;
        public string resultCode;
        public string resultDesc;
        public List<ContentPrividingHistory> contentPrividingHistoryList;
    }
}
