/*
 * One update entry in ClientProgramUpdateResponse.updateInfos: program id, version, file name,
 * download URL, method, install arguments and md5.
 */
namespace Evdevio.Message.Service
{
    public class ClientProgramUpdate
    {
        public string progId;
        public string progVersion;
        public string progFileName;
        public string downloadUrl;
        public string updateMethod;
        public string installArgs; //업데이트할 프로그램에게 전달 할 인수
        public string md5;
    }
}
