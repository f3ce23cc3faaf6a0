/*
 * Receives internal messages over UDP and forwards them to a delegate. StartService builds a
 * UdpServer with this object as its input handler and starts listening. Each message the server
 * hands to HandleInput is cast to InternalMessage and passed on only while configuration is ready
 * and a delegate is set; otherwise it is dropped.
 */
using Evdevio.Config;
using Evdevio.Message.Handler;
using Evdevio.Message.Internal;
using Evdevio.Net;
using Evdevio.Net.Handler;
using Evdevio.Net.Udp;
using slf4net;
using System;

namespace Evdevio.Message.Server
{
    public class InternalMessageDeliver : ISocketInputHandler
    {
        //로거정의
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(InternalMessageDeliver));

        //프로토콜 핸들러
        public UdpServer<InternalUdpMessageAssembler> UdpServer { get; set; }
        public MessageHandler MessageHandlerDelegate {get;set;}

        public void StartService()
        {
            UdpServer = new UdpServer<InternalUdpMessageAssembler>(this);
            UdpServer.Listen();
        }

        public void HandleInput(ISocketEventHandler handler, Object message)
        {
            if (HNConfigManager.Instance.IsConfigReady)
            {
                if (MessageHandlerDelegate != null)
                {
                    MessageHandlerDelegate((InternalMessage)message);
                }
            }
        }

        public void StopService()
        {
            // Requires StartService to have run first, because UdpServer is null until then.
            UdpServer.Close();
        }

        //델리게이트 정의
        public delegate void MessageHandler(InternalMessage internalMessage);
    }
}
