/*
 * Carries a transfer message's header fields and, for a data response, the temp file that holds
 * its body and the size of that body.
 */
namespace Evdevio.Transfer.Message
{
    public class FileTransferMessage
    {
        public const int FM_DATA_REQ = 0x01;
        public const int FM_DATA_RES = 0x02;
        public const int HEADER_SIZE = 8;

        public int MessageLength { get; set; }
        public int MessageType { get; set; }

        public string FileName { get; set; }

        public long FileSize { get; set; }
    }
}
