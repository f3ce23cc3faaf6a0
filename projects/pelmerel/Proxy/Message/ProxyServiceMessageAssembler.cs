/*
 * Rebuilds one length-prefixed UTF-8 request that may arrive over several reads, then splits it
 * into a ProxyServiceMessage. The first chunk starts with 8 ASCII digits giving the total length,
 * header included, and later chunks are appended until that many bytes are held. The header
 * carries two more 8-digit lengths, at offsets 8 and 16, for the prescription and drug texts that
 * follow from offset 24. RemainingReadByteLength reports the bytes still missing, and
 * ReadCompleted is set once the message is built.
 */
using Evdevio.Net.Handler;

namespace Evdevio.Proxy.Message
{
    class ProxyServiceMessageAssembler : AbstractPacketAssembler
    {
        public const int LENGTH_FLD_SIZE = 8;
        public const int SEND_HEADER_SIZE = 24;
        public const int RECV_HEADER_SIZE = 8;

        /// <summary>
        /// Zero means no chunk of the current message has arrived yet, which decides whether the
        /// next packet is parsed for the length header.
        /// </summary>
        private int _totalMessageByteLength = 0;
        private int _totalReadByteLength = 0;
        private byte[] _recvBuffer = null;
        private ProxyServiceMessage _proxyServiceMessage = null;

        public override void AssembleMessage(int bytesRead, byte[] packet)
        {
            if (_totalMessageByteLength == 0)
            {
                // Example: a header starting "00000040" means 40 bytes in all; if the first read
                // brings 30 bytes, RemainingReadByteLength becomes 10.
                _totalMessageByteLength = int.Parse(System.Text.Encoding.UTF8.GetString(packet, 0, LENGTH_FLD_SIZE));
                //메시지 조립을 위한 버퍼 생성
                _recvBuffer = new byte[_totalMessageByteLength];
                //수신 버퍼 에 담기 
                System.Buffer.BlockCopy(packet, 0, _recvBuffer, 0, bytesRead);
                if (bytesRead == _totalMessageByteLength)
                {
                    //build msg
                    BuildMessage();
                }
                else
                {
                    _totalReadByteLength = bytesRead;
                    RemainingReadByteLength = _totalMessageByteLength - _totalReadByteLength;
                }
            }
            else
            {
                System.Buffer.BlockCopy(packet, 0, _recvBuffer, _totalReadByteLength, bytesRead);
                _totalReadByteLength += bytesRead;
                if (_totalReadByteLength == _totalMessageByteLength)
                {
                    //build msg
                    BuildMessage();
                }
                else
                {
                    RemainingReadByteLength = _totalMessageByteLength - _totalReadByteLength;
                }
            }
        }


        private void BuildMessage()
        {
            ReadCompleted = true;

            _proxyServiceMessage = new ProxyServiceMessage();
            // Example: with total 40 and lengths 10 and 6, the prescription is bytes 24 to 33 and
            // the drugs are bytes 34 to 39.
            int prescriptionLength = int.Parse(System.Text.Encoding.UTF8.GetString(_recvBuffer, 8, 8));
            int drugsLength = int.Parse(System.Text.Encoding.UTF8.GetString(_recvBuffer, 16, 8));
            _proxyServiceMessage.Prescription = System.Text.Encoding.UTF8.GetString(_recvBuffer,
                SEND_HEADER_SIZE, prescriptionLength);
            _proxyServiceMessage.PrescriptionDrugs = System.Text.Encoding.UTF8.GetString(_recvBuffer,
                    SEND_HEADER_SIZE + prescriptionLength, drugsLength);
        }

        public override object GetMessage()
        {
            return _proxyServiceMessage;
        }
    }
}
