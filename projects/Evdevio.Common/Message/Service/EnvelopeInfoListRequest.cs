/*
 * Asks for the envelope list with only serviceId, using version "2.1" from
 * MSG_VER_GUIDE_ENVL_LIST_REQ.
 */
namespace Evdevio.Message.Service
{
    public class EnvelopeInfoListRequest
    {
        public string version;
        public int serviceId;

        public EnvelopeInfoListRequest()
        {
            this.version = MessageVersion.MSG_VER_GUIDE_ENVL_LIST_REQ;
        }
    }
}
