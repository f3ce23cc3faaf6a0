/*
 * Declares the open, receive, send and close operations of a connection handler.
 */
using Evdevio.Net.Handler;

namespace Evdevio.Net.Handler {
	public interface ISocketEventHandler{
		void Open();
		void Recv();
		void Send(byte[] packet);
		void Send(byte[] packet, int length);
		void Close();
	}
}
