/*
 * Reply to FindSupplyContentRequest, holding a single ContentPrividingHistory in supplyContent.
 */
namespace Evdevio.Message.Service
{
    public class FindSupplyContentResponse
    {
        public string version;
        public string result;
        public string resultCode;
        public string resultDesc;
        public ContentPrividingHistory supplyContent;
    }
}
