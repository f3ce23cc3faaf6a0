/*
 * Drives one TCP connection with asynchronous Begin/End socket calls. Recv starts a read into a
 * fresh buffer. Each completion feeds the bytes to the packet assembler, then either passes the
 * finished message to the input handler or starts another read sized to what the assembler still
 * expects. A zero-byte read or a socket error closes the connection. Sends are fire-and-forget,
 * and their completion is only logged.
 */
using System;
using System.Net.Sockets;
using Evdevio.Global;
using Evdevio.Net.Handler;
using slf4net;

namespace Evdevio.Net.Tcp {
	public class AsyncTcpEventHandler : ISocketEventHandler {
		protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(AsyncTcpEventHandler));
		
		public const int BUFFER_SIZE = 1024;
		public const int MAX_READ_TRY_COUNT = 3;
		
		public Socket Handle {get; set;}
		public byte[] RecvBuffer { get; set; }
		public int ReadTryCount { get; private set; }
		public AbstractPacketAssembler PacketAssembler { get; set; }
		public ISocketInputHandler SocketInputHandler { get; set; }

		public AsyncTcpEventHandler(Socket handle, AbstractPacketAssembler packetAssembler, ISocketInputHandler socketInputHandler) {
			Handle = handle;
			PacketAssembler = packetAssembler;
			SocketInputHandler = socketInputHandler;
		}
		
		public void Close() {
			try {
				Handle.Close();
			}catch(System.Exception exception) {
				_logger.Error(exception, "[Method]Close");
			}
		}

		public void Open() {
		}

		public void Recv() {
			// Each read gets its own BUFFER_SIZE buffer, which the completion reads back through
			// the state object.
			RecvBuffer = new byte[BUFFER_SIZE];			
			Handle.BeginReceive(this.RecvBuffer, 0, BUFFER_SIZE, SocketFlags.None, new AsyncCallback(HandleInputAsync), this);
		}
		
		public void Send(byte[] data) {
			
			Handle.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(HandleOutputAsync), this);
		}

		public void Send(byte[] data, int length) {
			
			Handle.BeginSend(data, 0, length, SocketFlags.None, new AsyncCallback(HandleOutputAsync), this);
		}

		public void HandleInputAsync(IAsyncResult asyncResult) {
			// The state object is this same handler, passed by Recv and by the follow-up read.
			AsyncTcpEventHandler asyncSvrHandle = (AsyncTcpEventHandler)asyncResult.AsyncState;

			try {
				int sizeRead = Handle.EndReceive(asyncResult);

				_logger.Debug("읽은 byte 수: " + sizeRead);
				if (sizeRead > 0) {
					asyncSvrHandle.PacketAssembler.AssembleMessage(sizeRead, asyncSvrHandle.RecvBuffer);

					// Once a message is delivered, no new read is started here, so another Recv
					// call is needed to keep receiving.
					if (asyncSvrHandle.PacketAssembler.ReadCompleted) {
						asyncSvrHandle.SocketInputHandler.HandleInput(this, asyncSvrHandle.PacketAssembler.GetMessage());
					} else {
						// The next read asks for exactly the remaining length. For example, with
						// 300 bytes still expected the buffer holds 300 bytes, so the read cannot
						// take bytes beyond that count.
						asyncSvrHandle.RecvBuffer = new byte[asyncSvrHandle.PacketAssembler.RemainingReadByteLength];

						Handle.BeginReceive(asyncSvrHandle.RecvBuffer, 0, asyncSvrHandle.RecvBuffer.Length, SocketFlags.None, new AsyncCallback(HandleInputAsync), asyncSvrHandle);
					}
				} else {
					// A zero-byte read means the peer closed its side.
					asyncSvrHandle.Close();
				}
			} catch (SocketException se) {
				// A reset by the peer counts as an ordinary disconnect, so it is closed without
				// logging.
				if (se.SocketErrorCode != SocketError.ConnectionReset) {
					_logger.Error(se, "[Method]HandleInputAsync-SocketException");
				}
				asyncSvrHandle.Close();
			} catch (System.Exception e) {
				// An ObjectDisposedException means the socket is already closed, so it is neither
				// logged nor closed again.
				if (e is ObjectDisposedException == false) {
					_logger.Error(e, "[Method]HandleInputAsync-Exception");
					asyncSvrHandle.Close();
				}
			}
		}

		public void HandleOutputAsync(IAsyncResult asyncResult) {
			
			AsyncTcpEventHandler asyncCliHandle = (AsyncTcpEventHandler)asyncResult.AsyncState;

			try {
				int sizeSent = asyncCliHandle.Handle.EndSend(asyncResult);
				
				_logger.Debug("총 " + sizeSent + " bytes가 전송됨.");
			} catch (System.Exception e) {
				_logger.Error(e, "비동기 전송처리중 에러 발생");
			}
		}
		
		/// <summary>
		/// Completes a disconnect begun with this handler as its state; errors are only logged.
		/// </summary>
		public void HandleDisconnectAsync(IAsyncResult asyncResult) {

			AsyncTcpEventHandler asyncCliHandle = (AsyncTcpEventHandler)asyncResult.AsyncState;
			try {
				asyncCliHandle.Handle.EndDisconnect(asyncResult);
			} catch (System.Exception e) {
				_logger.Error(e, "비동기 소켓 Close시에 에러 발생");
			}
		}
	}
	
}////~ end of namespace
