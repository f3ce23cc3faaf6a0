/*
 * Sends the installed program versions. The constructor stamps "2.0" from
 * MSG_VER_UPDATE_CLIENT_REQ, and the caller fills the rest.
 */
namespace Evdevio.Message.Service
{
    public class ClientProgramUpdateRequest
    {
        public string version;
        public int serviceId;
        public string servicePassword;
        public ClientProgramVersion[] programVersion;

        public ClientProgramUpdateRequest() {
            this.version = MessageVersion.MSG_VER_UPDATE_CLIENT_REQ;
        }
    }
}
