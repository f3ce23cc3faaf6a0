/*
 * Carries only an ownerId for a uniqueness check, with no service id or password, and version
 * "2.0".
 */
namespace Evdevio.Message.Service
{
    public class PbLoginIdUniqCheckRequest
    {
        public string version; //버전호
        public string ownerId; //오너아이디

        public PbLoginIdUniqCheckRequest()
        {
            this.version = MessageVersion.MSG_VER_ID_UNIQ_CHECK_REQ;
        }
    }
}
