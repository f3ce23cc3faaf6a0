/*
 * Service request echoing serviceDay, serviceSequence and serviceUsageAuthHashKey, fields named as
 * in ServiceUsageAuthResponse, plus the confirmed clinic, group and selected content.
 * includingContentFlag is a string, and version is "2.1".
 */
namespace Evdevio.Message.Service
{
    public class ServiceRequestMessage
    {
        public string version;
        public int serviceId;
        public int serviceDay;
        public int serviceSequence;
        public string serviceUsageAuthHashKey;
        public string confirmedClinicCode;
        public int confirmedGroupSeq;
        public int selectedContentMngtSeq;
        public string includingContentFlag;

        public ServiceRequestMessage()
        {
            this.version = MessageVersion.MSG_VER_SVC_REQ;
        }
    }
}
