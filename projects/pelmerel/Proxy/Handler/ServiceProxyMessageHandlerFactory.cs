/*
 * Builds the per-connection handler for the proxy server. Each accepted socket gets an
 * AsyncTcpEventHandler with its own message assembler, and all of them share the one input handler
 * given at construction.
 */
using System.Net.Sockets;
using Evdevio.Net.Handler;
using Evdevio.Net.Tcp;
using Evdevio.Proxy.Message;

namespace Evdevio.Proxy.Handler
{
    class ServiceProxyMessageHandlerFactory : ISocketHandlerFactory
    {

        public ISocketInputHandler SocketInputHandler { get; set; }

        public ServiceProxyMessageHandlerFactory(ISocketInputHandler socketInputHandler)
        {
            this.SocketInputHandler = socketInputHandler;
        }

        public ISocketEventHandler getHandler(Socket handle)
        {
            // A fresh assembler for each socket keeps each connection's partial-read state apart.
            return new AsyncTcpEventHandler(handle, new ProxyServiceMessageAssembler(), this.SocketInputHandler);
        }
    }
}
