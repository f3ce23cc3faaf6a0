/*
 * Turns one received datagram into an InternalMessage. The bytes are gzip-decompressed and split
 * at the first delimiter into a JSON header and a body. The body length given in the header then
 * picks out the JSON body. Each datagram is treated as a complete message, so every call ends with
 * ReadCompleted set and nothing left to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Evdevio.Net.Handler;
using System.Web.Script.Serialization;
using Evdevio.Util;
using System.IO;
using Evdevio.Message.Internal;
using Evdevio.Config;
using Evdevio.Entity;

using Ionic.Zlib;
using slf4net;

namespace Evdevio.Message.Handler
{
    public class InternalUdpMessageAssembler : AbstractPacketAssembler
    {
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(InternalUdpMessageAssembler));

        /// <summary>
        /// One message object belongs to each assembler instance, and a second call writes into
        /// that same object.
        /// </summary>
        private InternalMessage _internalMessage = new InternalMessage();

        private int _headerByteLength;
        private int _bodyByteLength;

        public override void AssembleMessage(int bytesRead, byte[] packet)
        {
            // Only the first bytesRead bytes are copied, since the receive buffer can be larger
            // than the datagram.
            byte[] localBuffers = new byte[bytesRead];
            Buffer.BlockCopy(packet, 0, localBuffers, 0, bytesRead);

            byte[] decompressedBuffers = null;

            _logger.Debug("Compressed Message Byte {0}", bytesRead);

            using (MemoryStream ms = new MemoryStream(localBuffers))
            {
                using (MemoryStream decompressedStream = new MemoryStream())
                {
                    using (Stream gzip = new GZipStream(ms, CompressionMode.Decompress))
                    {
                        gzip.CopyTo(decompressedStream);
                    }

                    decompressedBuffers = decompressedStream.ToArray();
                }
            }

            _logger.Debug("Decompressed Message Byte {0}", decompressedBuffers.Length);

            int localDelimiterPosition = ByteArrayUtil.FirstLocate(decompressedBuffers, MSG_DELIMTER_BYTES);
            // When the delimiter is missing or sits at index 0, parsing is skipped, yet completion
            // is still reported and GetMessage returns a message without a header.
            if (localDelimiterPosition > 0)
            {
                // For example, a delimiter found at index 40 gives a header length of 40 plus the
                // delimiter length, and the body starts at that offset.
                _headerByteLength = localDelimiterPosition + MSG_DELIMTER.Length;

                string localHeader = Encoding.UTF8.GetString(decompressedBuffers, 0, localDelimiterPosition);

                _logger.Debug("Header => " + localHeader);
                _internalMessage.MessageHeader = new JavaScriptSerializer().Deserialize<MessageHeader>(localHeader);
                // int.Parse throws FormatException on a non-numeric BodyLength. The check below
                // rejects negative lengths and any length longer than the bytes left after the
                // header.
                _bodyByteLength = int.Parse(_internalMessage.MessageHeader.BodyLength);
                if (_bodyByteLength < 0 || _bodyByteLength > decompressedBuffers.Length - _headerByteLength)
                {
                    throw new InvalidDataException("Invalid message body length: " + _internalMessage.MessageHeader.BodyLength);
                }

                if (_bodyByteLength > 0)
                {
                    // Body 영역 존재함
                    byte[] body = new byte[_bodyByteLength];
                    Buffer.BlockCopy(decompressedBuffers, _headerByteLength, body, 0, _bodyByteLength);
                    string localBody = Encoding.UTF8.GetString(body);
                    _logger.Debug("Body => " + localBody);

                    _internalMessage.SetMessageBodyFromJsonString(localBody);

                }
                else
                {
                    // Body 영역 없음
                    _logger.Info("Body => Size 0");
                }
            }
            
            // Completion is set unconditionally because a datagram is never continued by a later
            // read.
            RemainingReadByteLength = 0;
            ReadCompleted = true;
        }

        public override object GetMessage()
        {
            return _internalMessage;
        }
    }
}
