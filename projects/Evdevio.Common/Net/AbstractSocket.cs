/*
 * Wraps an IPv4 socket whose socket and protocol types come from the subclass. It binds on all
 * local addresses, connects either blocking or with a time limit, sends and receives whole
 * buffers, and closes with a guard. Every operation goes through the Handle property, which
 * derived classes may replace.
 */
using System;
using System.Net;
using System.Net.Sockets;
using slf4net;

namespace Evdevio.Net {
	public abstract class AbstractSocket {
		private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(AbstractSocket));

		public const int MAX_READ_TRY_COUNT = 3;
		public const int DEF_BUFF_SIZE = 1024 * 10;
		public const int CONNECT_TIMEOUT = 1000;	// Connect Timeout 1초
		
		/**** Scoket ERRORS ****/
		public const int WSAETIMEDOUT = 10060;
		
		
		public Socket Handle { get; set; }

		public AbstractSocket(SocketType socketType, ProtocolType protocolType) {
			Handle = new Socket(AddressFamily.InterNetwork, socketType, protocolType);
		}

		public virtual void Bind(int port) {
			_logger.Trace("Bind");
			IPEndPoint bindingPoint = new IPEndPoint(IPAddress.Any, port);
			Handle.Bind(bindingPoint);
		}

		public virtual void Connect(string peerIpAddress, int peerPort) {
			_logger.Trace("Connect");
			IPEndPoint communicationPoint = new IPEndPoint(IPAddress.Parse(peerIpAddress), peerPort);
			Handle.Connect(communicationPoint);
		}

		public virtual void ConnectAsync(string peerIpAddress, int peerPort) {
			_logger.Trace("ConnectAsync");
			IPEndPoint communicationPoint = new IPEndPoint(IPAddress.Parse(peerIpAddress), peerPort);
			
			IAsyncResult result = Handle.BeginConnect(communicationPoint, null, null);
			// Waits at most CONNECT_TIMEOUT milliseconds. Success is judged by Handle.Connected,
			// not by the wait result, so a connect that fails quickly also takes the else branch.
			result.AsyncWaitHandle.WaitOne(CONNECT_TIMEOUT, true);
			if (Handle.Connected) {
				Handle.EndConnect(result);
			} else {
				Handle.Close();
				// Whatever made the connect fail, the caller gets a SocketException carrying
				// WSAETIMEDOUT, and the handle is already closed at that point.
				throw new SocketException(WSAETIMEDOUT);
			}
		}

		public virtual int Send(byte[] buffer) {
			_logger.Trace("Send");
			return Handle.Send(buffer);
		}

		public virtual int Recv(byte[] buffer) {
			_logger.Trace("Recv");
			return Handle.Receive(buffer);
		}

		public virtual void Close() {
			_logger.Trace("Close");
			// Shutdown is only attempted on a connected socket; closing a fresh
			// unbound socket does nothing.
			if (Handle != null && (Handle.Connected || Handle.IsBound)) {
				if (Handle.Connected) {
					Handle.Shutdown(SocketShutdown.Both);
				}
				Handle.Close();
			}
		}

	}

}////~ end of namespace
