/*
 * Declares a factory that builds an event handler for an accepted socket.
 */
using System.Net.Sockets;
using Evdevio.Net.Handler;

namespace Evdevio.Net.Handler {
	public interface ISocketHandlerFactory {
		ISocketEventHandler getHandler(Socket handle);
	}
}
