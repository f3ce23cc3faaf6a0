/*
 * Rebuilds one InternalMessage from a series of reads, each passed to AssembleMessage with its
 * byte count. Until a header is parsed, reads are joined into a growing buffer and scanned for the
 * delimiter. The bytes before the delimiter are decoded as UTF-8 JSON into the header, whose
 * BodyLength sets the body size. Body bytes already read go into a fixed-size body buffer, later
 * reads fill it at the offset given by RemainingReadByteLength, and ReadCompleted is set once the
 * body is full and parsed. The fields are never reset, so one assembler serves one message.
 */
using System;
using System.Text;
using Evdevio.Net.Handler;
using Evdevio.Util;
using System.Web.Script.Serialization;
using slf4net;
using Evdevio.Message.Internal;

namespace Evdevio.Message.Handler
{
    public class InternalMessageAssembler : AbstractPacketAssembler
    {
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(InternalMessageAssembler));

        /// <summary>
        /// Largest body a peer may declare; a longer one is refused before its buffer is allocated.
        /// </summary>
        public const int MAX_BODY_BYTE_LENGTH = 64 * 1024 * 1024;

        /// <summary>
        /// Its header acts as the state flag: while the header is null, reads are still being
        /// gathered for the header.
        /// </summary>
        private InternalMessage _internalMessage = new InternalMessage();

        /// <summary>
        /// Counts bytes received before the header was parsed, summed across reads; it is also the
        /// length of the joined buffer.
        /// </summary>
        private int _totalReadByteLength;
        private int _headerByteLength;
        private int _bodyByteLength;
        private byte[] _messageBuffer;
        private byte[] _messageBodyBuffer;

        public override void AssembleMessage(int bytesRead, byte[] packet)
        {
            _logger.Debug("Read Bytes: {0}", bytesRead);

			if (_internalMessage.MessageHeader == null)
			{
				byte[] localBuffers = null;
                // use one packet, when only one packet is received
				if(_totalReadByteLength == 0) 
				{
					localBuffers = packet;
				}
				else
				{
                    localBuffers = new byte[_totalReadByteLength + bytesRead];
                    Buffer.BlockCopy(_messageBuffer, 0, localBuffers, 0, _totalReadByteLength);
                    Buffer.BlockCopy(packet, 0, localBuffers, _totalReadByteLength, bytesRead);
				}

				_totalReadByteLength += bytesRead;

				int localDelimiterPosition = ByteArrayUtil.FirstLocate(localBuffers, MSG_DELIMTER_BYTES);
				// A position of 0 or less, including a delimiter at the very start, is treated as
				// no complete header yet.
				if (localDelimiterPosition > 0)
				{
                    // The header length includes the delimiter, so it is the offset where body
                    // bytes begin.
                    _headerByteLength = localDelimiterPosition + MSG_DELIMTER.Length;

					string localHeader = Encoding.UTF8.GetString(localBuffers, 0, localDelimiterPosition);

                    _logger.Debug("Header => " + localHeader);
                    _internalMessage.MessageHeader = new JavaScriptSerializer().Deserialize<MessageHeader>(localHeader);

                    // int.Parse throws if BodyLength is missing or not numeric.
                    _bodyByteLength = int.Parse(_internalMessage.MessageHeader.BodyLength); ;

                    // Example: with a 20-byte header, BodyLength 100 and 50 bytes read so far, 30
                    // body bytes have arrived and 70 remain.
                    int receivedBodyLength = _totalReadByteLength - _headerByteLength;
                    // Bytes past the declared body in the same reads are rejected rather than kept
                    // for a following message.
                    if (_bodyByteLength < 0 || _bodyByteLength > MAX_BODY_BYTE_LENGTH || receivedBodyLength > _bodyByteLength)
                    {
                        throw new System.IO.InvalidDataException("Invalid message body length: " + _internalMessage.MessageHeader.BodyLength);
                    }

                    if (receivedBodyLength == _bodyByteLength)
                    {
                        if (_bodyByteLength > 0)
                        {
                            byte[] body = new byte[_bodyByteLength];
                            Buffer.BlockCopy(localBuffers, _headerByteLength, body, 0, _bodyByteLength);
                            string localBody = Encoding.UTF8.GetString(body);
                            _logger.Debug("Body => " + localBody);

                            _internalMessage.SetMessageBodyFromJsonString(localBody);
                        }
                        else
                        {                            
                            _logger.Info("Body => Size 0");
                        }

                        ReadCompleted = true;
                    }
					else
					{
						// Body를 모두 읽지 못한 경우
                        _messageBodyBuffer = new byte[_bodyByteLength];
                        Buffer.BlockCopy(localBuffers, _headerByteLength, _messageBodyBuffer, 0, receivedBodyLength);
                        RemainingReadByteLength = _bodyByteLength - receivedBodyLength;

					}
				}
				else
				{
					// Header가 한번에 모두 읽히지 않은 경우
                    _messageBuffer = localBuffers;
				}
			}
			else
			{
                // Continuing the example: with 70 remaining, a 40-byte read is copied at offset
                // 30, leaving 30; a 30-byte read then matches, is copied at offset 70, and
                // completes the body.
                if (RemainingReadByteLength == bytesRead)
				{
                    // Because the remaining count equals bytesRead here, this offset is the same
                    // one the else branch computes.
                    Buffer.BlockCopy(packet, 0, _messageBodyBuffer, _bodyByteLength - bytesRead, bytesRead);

                    string localBody = Encoding.UTF8.GetString(_messageBodyBuffer);
                    
                    _logger.Debug("Body => " + localBody);

                    _internalMessage.SetMessageBodyFromJsonString(localBody);

                    ReadCompleted = true;
				}
				else
				{
                    Buffer.BlockCopy(packet, 0, _messageBodyBuffer, _bodyByteLength 
                        - RemainingReadByteLength, bytesRead);

                    RemainingReadByteLength -= bytesRead;
				}			
            }

        }

        /// <summary>
        /// Returns the message even before ReadCompleted is set, when it may still lack its header
        /// or body.
        /// </summary>
        public override object GetMessage()
        {
            return _internalMessage;
        }
    }
}
