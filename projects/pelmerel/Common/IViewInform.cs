/*
 * Lets a sender pass a message with an INFO, WARN or ERROR level for display.
 */
using System;

namespace Evdevio.Common
{
    public interface IViewInform
    {
        void displayInformation(object sender, ViewInformLevel level, String informMessage);
    }

    public enum ViewInformLevel
    {
        INFO, WARN, ERROR
    };
}
