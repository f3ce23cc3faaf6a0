/*
 * Asks a data PC at the given address for its data file. It connects over TCP on the file server
 * port and sends an 8-byte request header made of a big-endian length of 8 followed by the type
 * FM_DATA_REQ. The received bytes go to a FileTransferMessageAssembler, which writes the body to a
 * temp file. The method returns the assembled message naming that file, or null when reading did
 * not complete. Errors are logged and then rethrown to the caller.
 */
using Evdevio.Global;
using Evdevio.Net.Tcp;
using Evdevio.Transfer.Message;
using slf4net;
using System;
using System.Net;
using System.Text;

namespace Evdevio.Transfer.Client
{
    public class FileTransferClient
    {
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(FileTransferClient));


        public FileTransferMessage SendDataFileReqeust(string targetIpAddress)
        {
            FileTransferMessage retMsg = null;

            try
            {
                using (TcpConnector connector = new TcpConnector())
                {
                    connector.ConnectAsync(targetIpAddress, GlobalProperty.FileServerPort);

                    connector.Handle.ReceiveTimeout = 1000;
                    connector.Handle.SendTimeout = 1000;

                    //send data file request
                    byte[] bodyBytes = new byte[8];
                    int bodyLength = 8;
                    int msgType = FileTransferMessage.FM_DATA_REQ;

                    // The length field counts the header itself, so a bare request carries 8.
                    // HostToNetworkOrder makes both fields big-endian, which is what the receiving
                    // assembler decodes.
                    Buffer.BlockCopy(BitConverter.GetBytes((uint)IPAddress.HostToNetworkOrder(bodyLength)), 0, bodyBytes, 0, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes((uint)IPAddress.HostToNetworkOrder(msgType)), 0, bodyBytes, 4, 4);

                    connector.Send(bodyBytes);

                    //receive data file
                    FileTransferMessageAssembler assembler = new FileTransferMessageAssembler();
                    connector.RecvWithAssembler(assembler);

                    if (assembler.ReadCompleted == true)
                    {
                        retMsg = (FileTransferMessage)assembler.GetMessage();
                    }
                }
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[SendDataFileReqeust] {0} 데이터 PC에 서비스 요청 중 에러 발생", targetIpAddress);
                throw ex;
            }

            return retMsg;
        }
    }
}
