/*
 * Builds one FileTransferMessage from successive socket reads. The first read parses an 8-byte
 * big-endian header holding the total length and the type. For a data response, body bytes from
 * that read and later reads are streamed into a new temp file until the total length is reached.
 * RemainingReadByteLength and ReadCompleted tell the reader how much is left to read and when to
 * stop.
 */
using Evdevio.Net.Handler;
using System;
using System.IO;
using System.Net;

namespace Evdevio.Transfer.Message
{
    public class FileTransferMessageAssembler : AbstractPacketAssembler
    {
        public const int LENGTH_FLD_SIZE = 8;
        public const int SEND_HEADER_SIZE = 24;
        public const int RECV_HEADER_SIZE = 8;

        private int _totalReadByteLength = 0;

        private FileTransferMessage _fileTransferMessage;
        private FileStream fileStream;

        public override void AssembleMessage(int bytesRead, byte[] packet)
        {
            // A zero count means no header has been read yet, so this read must begin with the
            // header and hold at least 8 bytes.
            if (_totalReadByteLength == 0)
            {
                _fileTransferMessage = new FileTransferMessage();          
                _fileTransferMessage.MessageLength = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(packet, 0));
                _fileTransferMessage.MessageType = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(packet, 4));

                _totalReadByteLength = RECV_HEADER_SIZE;

                if (_fileTransferMessage.MessageType == FileTransferMessage.FM_DATA_RES)
                {
                    // The length field includes the header: a length of 5008 gives a 5000-byte
                    // file.
                    _fileTransferMessage.FileSize = _fileTransferMessage.MessageLength - RECV_HEADER_SIZE;
                    _fileTransferMessage.FileName = Path.GetTempFileName();

                    fileStream = File.Create(_fileTransferMessage.FileName);

                    if (bytesRead > 8)
                    {
                        fileStream.Write(packet, _totalReadByteLength, bytesRead - 8);
                        _totalReadByteLength += bytesRead - 8;
                    }

                    RemainingReadByteLength = _fileTransferMessage.MessageLength - _totalReadByteLength;

                    if (_totalReadByteLength >= _fileTransferMessage.MessageLength)
                    {
                        ReadCompleted = true;

                        fileStream.Close();
                    }
                }
                else
                {
                    // Any other type, such as a request, has no body and is complete once the
                    // header is read.
                    this.ReadCompleted = true;
                }
            }
            else
            {
                fileStream.Write(packet, 0, bytesRead);

                _totalReadByteLength += bytesRead;
                RemainingReadByteLength = _fileTransferMessage.MessageLength - _totalReadByteLength;

                if (_totalReadByteLength >= _fileTransferMessage.MessageLength)
                {
                    ReadCompleted = true;

                    fileStream.Close();
                }
            }
        }

        public override object GetMessage()
        {
            return _fileTransferMessage;
        }
    }
}
