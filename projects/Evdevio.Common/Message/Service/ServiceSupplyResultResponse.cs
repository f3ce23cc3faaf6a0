/*
 * Reply to the supply report: result fields, one content triple of sequence, category and
 * providing time, and a list of ContentSupplyHistorySummary entries with the same three fields,
 * which EqualsWithoutTime can compare.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class ServiceSupplyResultResponse
    {
        public string version; //"version": "2.0"
        public string result; //"result": "00"/'02'
        public string resultCode; //"resultCode": "01"
        public string resultDesc; 
        public int contentMngtSeq;
        public string contentCategoryCode;
        public string contentProvidingTime;

        public List<ContentSupplyHistorySummary> contentSupplyHistorySummaryList;
    }
}
