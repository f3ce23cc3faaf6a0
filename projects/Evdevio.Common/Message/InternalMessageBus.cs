/*
 * Process-wide, lazily created bus that passes each InternalMessage to every registered
 * IInternalMessageHandler, in registration order. Register skips a handler already in the list,
 * and Cancel removes one. PushMessage, Register, Cancel and instance creation all lock the same
 * syncLock, so the list does not change during a delivery made through these methods. A handler
 * that throws is logged, and the loop moves on to the next handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdevio.Message.Handler;
using Evdevio.Message.Internal;
using slf4net;

namespace Evdevio.Message
{
    public class InternalMessageBus
    {
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(InternalMessageBus));

        private static InternalMessageBus instance;
        private static Object syncLock = new Object();

        public List<IInternalMessageHandler> MessageHandlerList { get; set; }

        public static InternalMessageBus Instance
        {
            get
            {
                // Double-checked locking: the outer null test skips the lock once the instance
                // exists, and the inner test stops two racing threads from both constructing it.
                if (null == instance)
                {
                    lock (syncLock)
                    {
                        if (null == instance)
                        {
                            instance = new InternalMessageBus();
                        }
                    }
                }

                return instance;
            }
        }

        private InternalMessageBus()
        {
            MessageHandlerList = new List<IInternalMessageHandler>();
        }

        public void RegisterInternalMessageHandler(IInternalMessageHandler messageHandler)
        {
            lock (syncLock)
            {
                if (!MessageHandlerList.Contains(messageHandler))
                {
                    MessageHandlerList.Add(messageHandler);
                }
            }
        }
        public void CancelInternalMessageHandler(IInternalMessageHandler messageHandler)
        {
            lock (syncLock)
            {
                if (MessageHandlerList.Contains(messageHandler))
                {
                    MessageHandlerList.Remove(messageHandler);
                }
            }
        }

        public void PushMessage(InternalMessage message)
        {
            lock (syncLock)
            {
                // Handlers must not register or cancel from inside HandleInput. The lock is
                // re-entrant for the same thread, so the list would change under this foreach.
                foreach (IInternalMessageHandler handler in MessageHandlerList)
                {
                    try
                    {
                        handler.HandleInput(message);
                    }
                    catch (System.Exception ex)
                    {
                        _logger.Error("메시지처리 중에 예외 발생함.", ex);
                    }
                }
            }
        }
    }
}
