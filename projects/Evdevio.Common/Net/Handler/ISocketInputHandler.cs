/*
 * Declares the callback that gets each completed message along with its source handler.
 */
using System;
using Evdevio.Net.Handler;

namespace Evdevio.Net.Handler {
	public interface ISocketInputHandler{
		void HandleInput(ISocketEventHandler handler, Object message);
	}
}
