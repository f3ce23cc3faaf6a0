/*
 * One envelope design in EnvelopeInfoListResponse: id, name and two image URLs.
 */
namespace Evdevio.Message.Service
{
    public class EnvelopeInfo
    {
        public string envelopeId;
        public string envelopeName;
        public string thumbnailImageUrl;
        public string sampleImageUrl;
    }
}
