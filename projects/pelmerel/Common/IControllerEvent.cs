/*
 * Contracts for views that display themselves and for handlers of key presses, internal messages
 * and a scheduled event.
 */
using Evdevio.Message.Internal;
using System;
using System.Windows.Forms;

namespace Evdevio.Common
{
    interface IControlView
    {
        void displayView();
    }

    interface IEventHandler
    {
        void HandleKeyPress(Object sender, KeyEventArgs e);
        void InternalMessageHandle(InternalMessage message);
        void HoulyScheduledEventHandle();
    }
}
