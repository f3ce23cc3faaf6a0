/*
 * Data-PC request whose three constructors chain. The parameterless one sets version "1.0", the
 * two-argument one adds id and password, and the three-argument one also attaches dataPcInfo. Per
 * the field note, a null dataPcInfo means a query and a set one means an update, so the
 * two-argument form builds a query.
 */
namespace Evdevio.Message.Service
{
    public class PharmDataPcRequest
    {
        public string version;
        public int serviceId;
        public string servicePassword;

        //dataPcInfo 가 null 이면 조회 아니면 수정
        public DataPcInfo dataPcInfo;

        public PharmDataPcRequest()
        {
            version = MessageVersion.MSG_VER_DATA_PC_REQ;
        }

        public PharmDataPcRequest(int serviceId, string servicePassword) : this()
        {
            this.serviceId = serviceId;
            this.servicePassword = servicePassword;
        }

        public PharmDataPcRequest(int serviceId, string servicePassword, DataPcInfo dataPcInfo) : this(serviceId, servicePassword)
        {
            this.dataPcInfo = dataPcInfo;
        }
    }
}
