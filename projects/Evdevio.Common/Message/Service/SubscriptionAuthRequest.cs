/*
 * Login by id and password, with version "2.0" from MSG_VER_SUBS_AUTH_REQ.
 */
namespace Evdevio.Message.Service
{
    public class SubscriptionAuthRequest
    {
        public string version;
        public string loginId;
        public string loginPassword;

        public SubscriptionAuthRequest() {
            this.version = MessageVersion.MSG_VER_SUBS_AUTH_REQ;
        }
    }
}
