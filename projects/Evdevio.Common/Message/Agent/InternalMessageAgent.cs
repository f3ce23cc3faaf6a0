/*
 * Exchanges InternalMessage objects with other machines on the network. Messaging sends one
 * request over TCP to the configured main data PC and reads back a reply, using
 * InternalMessageAssembler to learn when enough bytes have arrived and how many are still missing.
 * Broadcast sends a compressed message by UDP to the broadcast address and port from
 * GlobalProperty.
 */
using Evdevio.Config;
using Evdevio.Global;
using Evdevio.Message.Internal;

using Evdevio.Net.Tcp;
using Evdevio.Message.Handler;
using System;
using System.Net;
using System.Net.Sockets;
using slf4net;

namespace Evdevio.Message.Agent
{
    public class InternalMessageAgent
    {
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(InternalMessageAgent));

        public InternalMessage Messaging(InternalMessage reqMessage)
        {
            InternalMessage resMessage = null;

            // When no main data PC address is configured, no connection is attempted and the
            // method returns null.
            if (!string.IsNullOrEmpty(HNConfigManager.Instance.GetServiceSetting().MainDataPc.PcIpAddress))
            {
                TcpConnector tcpConnectEvent = new TcpConnector();
                try
                {
                    tcpConnectEvent.Connect(HNConfigManager.Instance.GetServiceSetting().MainDataPc.PcIpAddress, GlobalProperty.DataServerPort);

                    // 1 초 Timeout을 둔다.                     
                    tcpConnectEvent.Handle.ReceiveTimeout = 1000;
                    // Both timeouts are in milliseconds, so each send or receive waits at most one
                    // second.
                    tcpConnectEvent.Handle.SendTimeout = 1000;

                    tcpConnectEvent.Send(reqMessage.GetMessageBytes());

                    byte[] receiveBuffer = new byte[1024];
                    InternalMessageAssembler assembler = new InternalMessageAssembler();

                    // The loop makes at most three reads. If the assembler still reports the
                    // message incomplete after them, the loop ends and null is returned.
                    int tryCount = 3;
                    int receivedBytes = 0;
                    while (!assembler.ReadCompleted && tryCount > 0)
                    {
                        receivedBytes = tcpConnectEvent.Recv(receiveBuffer);
                        assembler.AssembleMessage(receivedBytes, receiveBuffer);

                        if (assembler.RemainingReadByteLength > 0)
                        {
                            // The next buffer is sized to the bytes the assembler still expects,
                            // so the following read asks for no more than that.
                            receiveBuffer = new byte[assembler.RemainingReadByteLength];
                        }
                        tryCount--;
                    }

                    if (assembler.ReadCompleted)
                    {
                        resMessage = (InternalMessage)assembler.GetMessage();
                    }

                }
                catch (System.Exception e)
                {
                    // The error is logged with the target address and port and then rethrown, and
                    // finally closes the connection either way.
                    _logger.Error("SocketError{" + "IPAddress: " + HNConfigManager.Instance.GetServiceSetting().MainDataPc.PcIpAddress + ", port:" + GlobalProperty.DataServerPort + "}", e);
                    throw e;
                }
                finally
                {
                    tcpConnectEvent.Close();
                }
            }

            return resMessage;
        }

        // Udp broadcast에서 Compression 하기 때문에 Blocking되지 않도록 비동기 권고
        public static void Broadcast(InternalMessage notyMessage) 
        {
            // Each call creates its own UdpClient and closes it in finally. The packet is the
            // compressed form of the message, and the UDP assembler here decompresses each
            // datagram as one gzip message.
            UdpClient client = new UdpClient();
            try
            {
                client.MulticastLoopback = true;

                IPEndPoint remoteEndPoint = new IPEndPoint(GlobalProperty.GetBroadcastAddress(), GlobalProperty.InternalMessagePort);
                byte[] packet = notyMessage.GetMessageBytesWithCompression();
                client.Send(packet, packet.Length, remoteEndPoint);
                    
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "SocketError(IPAddress: 255.255.255.0, port:{0})", GlobalProperty.InternalMessagePort);
                throw e;
            }
            finally
            {
                client.Close();
            }
        }

        /*
         * 서비스 환경을 설정하는 ServiceSetting을 전체 Broadcast한다.
        */
        public void BroadcastUpdateServiceSetting(HNServiceSetting serviceSetting)
        {

        }
    }
}
