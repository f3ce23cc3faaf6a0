/*
 * Data-PC reply. Per the field note, dataPcInfos is used only in replies to queries, so after an
 * update it may be absent.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class PharmDataPcResponse
    {
        public string version;
        public string result;
        public string resultCode;
        public string resultDesc;

        //수정이 아닌 조회할 때만 사용
        public List<DataPcInfo> dataPcInfos;
    }
}
