namespace Evdevio.Message.Service
{
    /// <summary>
    /// Sends no servicePassword. startTime is text in the format noted beside it.
    /// </summary>
    public class ProgramStatusReport
    {
        public string version;
        public int serviceId;
        public string programId; // 프로그램의 유일ID. 프로그램ID 코드매핑으로 코드재설계 2017.04.11
        public string localIpAddr;
        public string executeType; //프로그램 서비스 제공방식
        public string startTime; //yyyy-mm-dd HH:MM:SS

        public ProgramStatusReport() 
        {
            this.version = MessageVersion.MSG_VER_PROG_STATUS_RPT;
        }

    }
}
