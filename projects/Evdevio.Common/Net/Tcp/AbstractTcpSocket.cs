/*
 * Fixes the base socket as an IPv4 TCP stream socket.
 */
using System.Net.Sockets;

namespace Evdevio.Net.Tcp {
	public class AbstractTcpSocket : AbstractSocket {

		public AbstractTcpSocket()
			: base(SocketType.Stream, ProtocolType.Tcp) {
		}
		
	}

}////~ end of namespace
