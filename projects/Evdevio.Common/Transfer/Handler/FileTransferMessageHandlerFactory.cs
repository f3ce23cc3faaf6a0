/*
 * Gives each accepted socket its own AsyncTcpEventHandler with a new FileTransferMessageAssembler,
 * because the assembler keeps per-message read state. Completed messages go to the one shared
 * input handler.
 */
using Evdevio.Net.Handler;
using Evdevio.Net.Tcp;
using Evdevio.Transfer.Message;
using System.Net.Sockets;

namespace Evdevio.Transfer.Handler
{
    public class FileTransferMessageHandlerFactory : ISocketHandlerFactory
    {
        public ISocketInputHandler SocketInputHandler { get; set; }

        public FileTransferMessageHandlerFactory(ISocketInputHandler socketInputHandler)
        {
            this.SocketInputHandler = socketInputHandler;
        }

        public ISocketEventHandler getHandler(Socket handle)
        {
            return new AsyncTcpEventHandler(handle, new FileTransferMessageAssembler(), this.SocketInputHandler);
        }
    }
}
