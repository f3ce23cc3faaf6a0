using Evdevio.Types;
using System;

namespace Evdevio.Message.Service
{
    public class DataPcInfo
    {
        /*
         * dataPcType 은 INPUT과 HUMAN은 콘텐츠 배정방식
         * 위약정보와 조제기기 관련 처리에 모두 사용되고 
         * 조제기기의 경우 사용하는 경우와 사용하지 않는 경우가 모두 존재하며
         * 01 = 사용 , 02 = 미사용, 03 = 프로그램 사용해지 
         */
        public string pcMachineName;
        public string pcIpAddress;
        /// <summary>
        /// Nullable, so an absent type stays null. The four-argument constructor always sets it.
        /// </summary>
        public DataPcTypes? dataPcType;
        public string pcHashKey;
        public string updateTime;

        public DataPcInfo() { }
        

        public DataPcInfo(string pcName, string ipAddress, DataPcTypes dataPcType, string pcHashKey)
        {
            this.pcMachineName = pcName;
            this.pcIpAddress = ipAddress;
            this.dataPcType = dataPcType;
            this.pcHashKey = pcHashKey;
            // Local time at construction, not UTC.
            this.updateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
