/*
 * Serves the local database file to peers. An AsyncTcpServer on the file server port passes each
 * completed incoming message to HandleInput. Whatever the request type, HandleInput replies with
 * an 8-byte header, holding the big-endian total length and FM_DATA_RES, and then streams the file
 * in 10240-byte chunks.
 */
using Evdevio.Global;
using Evdevio.Net.Handler;
using Evdevio.Net.Tcp;
using Evdevio.Transfer.Handler;
using Evdevio.Transfer.Message;
using slf4net;
using System;
using System.IO;
using System.Net;

namespace Evdevio.Transfer.Server
{
    public class FileTransferServer : ISocketInputHandler
    {
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(FileTransferServer));
        private AsyncTcpServer asyncTcpServer;

        public FileTransferServer()
        {
            asyncTcpServer = new AsyncTcpServer(GlobalProperty.FileServerPort, this, new FileTransferMessageHandlerFactory(this));
        }

        public void StartService()
        {
            _logger.Trace("File Transfer Start Service");
            asyncTcpServer.StartListen();
        }

        public void StopService()
        {
            _logger.Trace("File Transfer Stop Service");
            if (asyncTcpServer != null)
            {
                asyncTcpServer.StopListen();
            }
        }

        public void HandleInput(ISocketEventHandler handler, object message)
        {
            _logger.Trace("File Transfer HandleInput");
            FileTransferMessage msg = (FileTransferMessage)message;

            handleRequestFileTransfer(handler, msg);
        }
        
        private void handleRequestFileTransfer(ISocketEventHandler handler, FileTransferMessage reqMsg)
        {
            try
            {
                string fileName = GlobalProperty.GetDefaultDbFilename();

                FileInfo fileInfo = new FileInfo(fileName);

                byte[] headerBytes = new byte[8];
                // The length is 8 plus the file size cast to int, so the client's assembler can
                // recover FileSize as length minus 8. A file larger than the int range does not
                // fit this field.
                Buffer.BlockCopy(BitConverter.GetBytes((IPAddress.HostToNetworkOrder((int)(8 + fileInfo.Length)))), 0, headerBytes, 0, 4);
                Buffer.BlockCopy(BitConverter.GetBytes((IPAddress.HostToNetworkOrder(FileTransferMessage.FM_DATA_RES))), 0, headerBytes, 4, 4);

                handler.Send(headerBytes);

                int bytesRead = 0;
                byte[] packet = new byte[10240];

                // FileShare.ReadWrite lets the file be read while another handle has it open for
                // writing.
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    while ((bytesRead = fs.Read(packet, 0, packet.Length)) > 0)
                    {
                        handler.Send(packet, bytesRead);
                        // The send is asynchronous, so the next chunk goes into a new buffer.
                        packet = new byte[packet.Length];
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Failures are only logged, and nothing is sent to the peer to report them.
                _logger.Error(ex, "[handleRequestFileTransfer]Message Sending Error");
            }
        }
    }
}
