/*
 * Sets a service's envelope by envelopeId, with version "2.1" from MSG_VER_UPD_GUIDE_ENVL_REQ and
 * no password field.
 */
namespace Evdevio.Message.Service
{
    public class PharmEnvelopeUpdateRequest
    {
        public string version;
        public int serviceId;
        public string envelopeId;

        public PharmEnvelopeUpdateRequest()
        {
            this.version = MessageVersion.MSG_VER_UPD_GUIDE_ENVL_REQ;
        }
    }
}
