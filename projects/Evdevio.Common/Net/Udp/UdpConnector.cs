/*
 * A UDP socket that stores a port in BindingPort without binding to it.
 */
using System.Net.Sockets;

namespace Evdevio.Net.Udp {
	public class UdpConnector : AbstractUdpSocket {
		public int BindingPort { get; set; }
		
		public UdpConnector() : base() {
		}

		public UdpConnector(int port) : base() {
			BindingPort = port;
		}
	}

}////~ end of namespace
