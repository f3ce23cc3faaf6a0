/*
 * JSON header of each InternalMessage frame: six string properties over private backing fields.
 * Version defaults to 1.0.0 on construction. The other properties start null until the
 * InternalMessage constructors or GetMessageBytes fill them. BodyLength holds the body's UTF-8
 * byte count as decimal text, set by GetMessageBytes just before serialization.
 */
namespace Evdevio.Message.Internal
{
    public class MessageHeader
    {
        private string version;
        private string senderPcName;
        private string programId;
        private string messageId;
        private string messageSeq;
        private string bodyLength;

        public MessageHeader()
        {
            this.Version = "1.0.0";
        }

        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }
        public string SenderPcName
        {
            get
            {
                return senderPcName;
            }
            set
            {
                senderPcName = value;
            }
        }
        public string ProgramId
        {
            get
            {
                return programId;
            }
            set
            {
                programId = value;
            }
        }
        public string MessageId
        {
            get
            {
                return messageId;
            }
            set
            {
                messageId = value;
            }
        }
        public string MessageSeq
        {
            get
            {
                return messageSeq;
            }
            set
            {
                messageSeq = value;
            }
        }
        /// <summary>
        /// Written as text, e.g. "0" when there is no body; nothing here checks that it parses as a
        /// number.
        /// </summary>
        public string BodyLength
        {
            get
            {
                return bodyLength;
            }
            set
            {
                bodyLength = value;
            }
        }
    }
}
