/*
 * Customer pair in batch history requests. customerSeq is a string here but an int in
 * CustomerHistoryItem.
 */
namespace Evdevio.Message.Service
{
    public class CustomerItem
    {
        public string customerSeq;
        public string customerKey;
    }
}
