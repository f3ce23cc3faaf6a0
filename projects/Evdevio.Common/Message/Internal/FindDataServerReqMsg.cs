/*
 * Empty message type with no fields; InternalMessage's body dispatch never produces it.
 */
namespace Evdevio.Message.Internal
{
    public class FindDataServerReqMsg
    {
        #region | constructor |

        public FindDataServerReqMsg()
        {
        }

        #endregion | constructor |

    }
}
