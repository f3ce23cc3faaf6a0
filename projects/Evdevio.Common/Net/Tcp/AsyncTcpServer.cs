/*
 * Accepts TCP connections on a background thread that StartListen creates. The thread binds
 * BindingPort on all addresses and loops, posting one BeginAccept at a time. It then waits on
 * allDone until the accept callback or StopListen signals. Each accepted socket gets a handler
 * from SocketHandlerFactory, whose Recv starts reading. StopListen clears DoListen and releases
 * the wait, so the loop ends and the listening socket closes.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Evdevio.Net.Handler;
using slf4net;

namespace Evdevio.Net.Tcp {
	public class AsyncTcpServer : AbstractTcpSocket{
		private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(AsyncTcpServer));
		
		public int BindingPort { get; set; }					// Binding Port
		public bool IsStarted { get; private set; }				// Service started or not
		public bool DoListen { get; set; } = true;				// Service working or not
		public ISocketInputHandler SocketInputHandler { get; set; }		// Handler
		public ISocketHandlerFactory SocketHandlerFactory { get; set; }	// SocketEventHandlerFactory
		

		public AsyncTcpServer(int port, ISocketInputHandler socketInputHandler, ISocketHandlerFactory socketHandlerFactory)
			: base() {
			BindingPort = port;
			SocketInputHandler = socketInputHandler;
			SocketHandlerFactory = socketHandlerFactory;
		}

		public void StartListen() {
			_logger.Trace("StartListen");
			// The listen loop sets Handle to null when it ends, so a restart needs a new socket.
			if (Handle == null) {
				Handle = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			}

			if (!IsStarted) {
				DoListen = true;
				new Thread(() => {
					Listen();
				}).Start();
			}
		}
		
		/// <summary>
		/// Signalled by the accept callback, StopListen or a listen error, letting the loop post
		/// its next accept or re-check DoListen.
		/// </summary>
		ManualResetEvent allDone = new ManualResetEvent(false);
		
		private void Listen() {
			_logger.Info("Start to Listen for port(" + BindingPort + ") .....");

			IPEndPoint localPoint = new IPEndPoint(IPAddress.Any, BindingPort);
			
			try {
				Handle.Bind(localPoint);
				Handle.Listen(100);
				IsStarted = true;
				
				
				while (DoListen) {
					allDone.Reset();
					_logger.Debug("waiting for a connection..");
					Handle.BeginAccept(new AsyncCallback(this.HandleConnectAsync), this);
					allDone.WaitOne();

				}
				
				Handle.Close();
				Handle = null;
			} catch (System.Exception e) {
				allDone.Set();
				_logger.Error("While Listening & Accepting connection, Exception occured", e);
			} finally {
				if (Handle != null && Handle.IsBound) {
					Handle.Close();
					Handle = null;
				}
			}
		}
		
		public void HandleConnectAsync(IAsyncResult asyncResult) {
			_logger.Trace("HandleConnectAsync");

			// Signalled first so the listen loop can post the next accept while this connection
			// completes.
			allDone.Set();
			
			try {
				 AsyncTcpServer tcpServer= (AsyncTcpServer) asyncResult.AsyncState;

            	// After StopListen the Handle may be closed or null, and any error while
            	// completing the accept is discarded.
            	if(tcpServer != null && tcpServer.Handle != null) 
            	{
            		// Complete the connection.
            		Socket newSocketHandle = tcpServer.Handle.EndAccept(asyncResult);
            		_logger.Debug("Connected From " + newSocketHandle.RemoteEndPoint.ToString());

					tcpServer.SocketHandlerFactory.getHandler(newSocketHandle).Recv();
            	}
            }catch {
			}
		}

		public void StopListen() {
			_logger.Trace("StopListen");
			DoListen = false;
			IsStarted = false;
			allDone.Set();
		}

	}

}////~ end of namespace
