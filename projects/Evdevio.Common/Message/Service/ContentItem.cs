/*
 * Content entry in ServiceUsageAuthResponse.contentItemList: management sequence, issue number,
 * disease name, title, description and image URL.
 */
namespace Evdevio.Message.Service
{
    public class ContentItem
    {
        public int contentMngtSeq { get; set; }
        public string contentIssueNo { get; set; }
        public string diseaseName { get; set; }
        public string contentTitle { get; set; }
        public string contentDesc { get; set; }
        public string contentImageUrl { get; set; }
        
    }
}
