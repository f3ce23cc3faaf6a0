/*
 * Authorisation reply: authResult with an int reason code and text, and the serviceDay,
 * serviceSequence and hash-key trio whose names recur in ServiceRequestMessage and
 * ServiceSupplyResultReport. It also has lists for clinics, pharmacy groups, content choices and
 * supply instructions. Flags are strings, and no constructor creates the lists.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class ServiceUsageAuthResponse
    {
        public string version;
        public int serviceId;
        public string authResult;
        public int authFailReasonCode;
        public string authFailReasonDesc;
        public int serviceDay;
        public int serviceSequence;
        public string serviceUsageAuthHashKey;
        public string clinicConfirmFlag;
        public List<ClinicItem> clinicInfoList;
        public List<PharmGroupItem> pharmGroupItemList;
        public string contentSelectionFlag;
        public string duplRequestFlag;
        public List<ContentItem> contentItemList;
        public List<ServiceSupplyInfo> serviceSupplyInfoList;

        //잔존 서비스
        public ContentPrividingHistory supplyContent;
    }
}
