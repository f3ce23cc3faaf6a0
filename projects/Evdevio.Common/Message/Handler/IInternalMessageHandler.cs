/*
 * Contract for anything that accepts one InternalMessage through HandleInput.
 */
using Evdevio.Message.Internal;

namespace Evdevio.Message.Handler
{
    public interface IInternalMessageHandler
    {
        void HandleInput(InternalMessage message);
    }
}
