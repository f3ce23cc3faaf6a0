/*
 * Supplies a handler for each accepted TCP socket: a new AsyncTcpEventHandler with its own
 * InternalMessageAssembler, keeping reassembly state per connection, while all handlers pass input
 * to the one shared SocketInputHandler.
 */
using System.Net.Sockets;
using Evdevio.Net.Handler;
using Evdevio.Net.Tcp;
using slf4net;

namespace Evdevio.Message.Handler
{
    public class InternalMessageHandlerFactory : Net.Handler.ISocketHandlerFactory
    {
        public ISocketInputHandler SocketInputHandler { get; set; }

        public InternalMessageHandlerFactory(ISocketInputHandler socketInputHandler)
        {
            SocketInputHandler = socketInputHandler;
        }
        
        public ISocketEventHandler getHandler(Socket handle)
        {
            return new AsyncTcpEventHandler(handle, new InternalMessageAssembler(), SocketInputHandler);
        }
    }
}
