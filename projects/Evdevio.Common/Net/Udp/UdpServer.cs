/*
 * Receives UDP datagrams on GlobalProperty.InternalMessagePort in a background thread that Listen
 * starts. Each datagram goes to an assembler of the type parameter, created on demand. When it
 * reports a complete message, the message goes to SocketInputHandler and the assembler is dropped,
 * so the next message starts fresh. Close clears the loop flags and closes the socket, and the
 * resulting receive exception is logged.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using Evdevio.Global;
using Evdevio.Net;
using Evdevio.Net.Handler;
using slf4net;

namespace Evdevio.Net.Udp {
	public class UdpServer<Assembler> : AbstractUdpSocket, ISocketEventHandler 
			where Assembler : AbstractPacketAssembler, new() {
		protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(UdpServer<Assembler>));
		
		public bool IsStarted { get; private set; }
		public bool DoListen { get; set; } = true;
		public ISocketInputHandler SocketInputHandler { get; set; }
		
		public UdpServer(ISocketInputHandler socketInputHandler)
			: base() {
			SocketInputHandler = socketInputHandler;
		}

		public void Listen() {
			_logger.Trace("StartListen");
			if (!IsStarted) {
				new Thread(() => {
					handleService();
				}).Start();
			}
		}

		private void handleService() {
			try {
				Bind(GlobalProperty.InternalMessagePort);
				IsStarted = true;

				byte[] recvBuffer;
				int recvBufferBytesRead = -1;
				// Null until data arrives and reset after each message, so partial data carries
				// over only between datagrams of one message.
				Assembler packetAssembler = default(Assembler);
			
				while (DoListen) {
					recvBuffer = new byte[DEF_BUFF_SIZE];
					recvBufferBytesRead = Recv(recvBuffer);

					if (recvBufferBytesRead > 0) {
						if (packetAssembler == null) {
							packetAssembler = new Assembler();
						}
						packetAssembler.AssembleMessage(recvBufferBytesRead, recvBuffer);
						if (packetAssembler.ReadCompleted) {
							SocketInputHandler.HandleInput(this, packetAssembler.GetMessage());
							packetAssembler = null;
						}
					}
				}
			} catch (System.Exception e) {
				_logger.Error(e, "[Method]handleService");
			}
		}

		public void Open() {
			throw new NotSupportedException();
		}
		public void Recv() {
			throw new NotSupportedException();
		}
		void ISocketEventHandler.Send(byte[] packet) {
			base.Send(packet);
		}

		public void Send(byte[] packet, int length) {
			throw new NotSupportedException();
		}

		public override void Close() {
			try {
				// The flags are cleared before closing so the receive loop stops once its blocking
				// call returns.
				IsStarted = false;
				DoListen = false;
				base.Close();
			} catch (System.Exception e) {
				_logger.Error(e, "[Method]Close");
			}

		}
	}

}////~ end of namespace
