/*
 * Pharmacist-name print messages built on BasicRequest and BasicResponse. The request's
 * parameterless constructor sets version "1.0". The two-argument form chains to it and then sets
 * id and password. showPharmacistNameFlag defaults to false, and requestPcName stays null unless
 * assigned.
 */
using Evdevio.Types;

namespace Evdevio.Message.Service
{
    public class PharmacistNamePrintResponse : BasicResponse
    {
        public bool showPharmacistNameFlag;
    }

    public class PharmacistNamePrintRequest : BasicRequest
    {
        /*
         * 약사이름 사전출력 사용하지 않음 - false (Default)
         * 사용하려면
         * 1. pcName 에 자신의 pc명을 설정하세요
         */
        public string requestPcName;
        public bool showPharmacistNameFlag;

        public PharmacistNamePrintRequest() : base(){
            this.version = MessageVersion.MSG_VER_PHARMACIST_NAME_PRINT_REQ;
        }

        public PharmacistNamePrintRequest(int serviceId, string servicePassword) : this()
        {
            this.serviceId = serviceId;
            this.servicePassword = servicePassword;
        }
    }
}
