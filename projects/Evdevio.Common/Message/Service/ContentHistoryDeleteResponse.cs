/*
 * Reply to ContentHistoryDeleteRequest: the standard result fields plus a deleteCount number.
 */
namespace Evdevio.Message.Service
{
    public class ContentHistoryDeleteResponse
    {
        public string version;
        public string result;
        public string resultCode;
        public string resultDesc;
        public int deleteCount;
    }
}
