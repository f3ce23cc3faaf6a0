/*
 * Adds connectionless UDP sending to the base socket. It can broadcast to
 * GlobalProperty.GetBroadcastAddress or send to a single peer, and each has a variant that closes
 * the socket afterwards.
 */
using System.Net;
using System.Net.Sockets;
using Evdevio.Net;
using slf4net;

namespace Evdevio.Net.Udp {
	public class AbstractUdpSocket : AbstractSocket {
		private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(AbstractSocket));

		public AbstractUdpSocket() 
			: base(SocketType.Dgram, ProtocolType.Udp) {
		}

		public void SendBroadcast(byte[] message, int peerPort) {
			_logger.Trace("SendBroadcast");
			IPEndPoint communicationPoint = new IPEndPoint(Evdevio.Global.GlobalProperty.GetBroadcastAddress(), peerPort);
			
			// A socket refuses to send to a broadcast address until broadcast is enabled. It is
			// set here both through the property and through the raw socket option.
			Handle.EnableBroadcast = true;
			Handle.MulticastLoopback = false;
			Handle.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);

			// Goes to the broadcast address setting (GlobalProperty.GetBroadcastAddress) on the given port.
			Handle.SendTo(message, SocketFlags.None, communicationPoint);
		}

		public void SendBroadcastThenClose(byte[] message, int peerPort) {
			_logger.Trace("SendBroadcastThenClose");
			SendBroadcast(message, peerPort);
			Close();
		}

		public void SendToPeer(byte[] message, int peerPort, string peerIpAddress) {
			_logger.Trace("SendToPeer");
			// IPAddress.Parse throws if peerIpAddress is not a valid address literal.
			IPEndPoint communicationPoint = new IPEndPoint(IPAddress.Parse(peerIpAddress), peerPort);
			Handle.SendTo(message, SocketFlags.None, communicationPoint);
		}
		
		public void SendToPeerThenClose(byte[] message, int peerPort, string peerIpAddress) {
			_logger.Trace("SendToPeerThenClose");
			SendToPeer(message, peerPort, peerIpAddress);
			Close();
		}

	}

}////~ end of namespace
