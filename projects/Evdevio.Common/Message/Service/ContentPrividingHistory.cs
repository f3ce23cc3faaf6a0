/*
 * One content-providing record, used in history responses and as supplyContent in
 * FindSupplyContentResponse and ServiceUsageAuthResponse. contentProvidingTime is text in the
 * "yyyy-MM-dd HH:mm:ss" form of the sample above, not a DateTime.
 */
namespace Evdevio.Message.Service
{
    public class ContentPrividingHistory
    {
        //'contentMngtSeq': 19280, 
        //'contentCategoryCode': 'STCD001',
        //'contentProvidingTime': '2016-08-30 01:35:20', 

        public int contentMngtSeq { get; set; }
        public string contentCategoryCode { get; set; }
        public string contentTitle { get; set; }
        public string contentDesc { get; set; }
        public string contentCategory { get; set; }
        public string contentProvidingTime { get; set; }
        public string contentUrl { get; set; }
    }
}
