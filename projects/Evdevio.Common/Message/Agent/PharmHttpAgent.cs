/*
 * Sends requests to the service as JSON over HTTP POST and turns the JSON replies into typed
 * responses. The constructor builds one HttpAgent from the configured service domain URL; each
 * method serializes its argument with the agent's JavaScriptSerializer, posts it with content type
 * application/json to an endpoint taken from HNProperties, and deserializes the reply. Typed
 * methods return null when the reply is null or empty, so callers must check results, and nothing
 * here catches errors from PostRequest or from deserialization. Two methods build the endpoint
 * from a caller-given serviceUrl, one of them returning the raw text, and two report methods
 * discard the reply.
 */
using Evdevio.Exception;
using Evdevio.Message.Service;
using Evdevio.Property;
using Evdevio.Util;
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace Evdevio.Message.Agent {
    public class PharmHttpAgent {
        /// <summary>
        /// One logger shared by all instances; only the subscription request writes to it.
        /// </summary>
        protected static readonly slf4net.ILogger _logger = slf4net.LoggerFactory.GetLogger(typeof(PharmHttpAgent));

        /// <summary>
        /// Created once per agent from the configured service domain URL; each method passes it an
        /// endpoint value from HNProperties along with the JSON body.
        /// </summary>
        private HttpAgent httpAgent;
        /// <summary>
        /// One serializer per agent, used for both request bodies and replies.
        /// </summary>
        private JavaScriptSerializer jsSerializer = new JavaScriptSerializer();


        public PharmHttpAgent() {
           
            httpAgent = new HttpAgent(HNProperties.GetServiceDomainUrl());
        }



        public SubscriptionAuthResponse SendSubscriptionAuthRequest(SubscriptionAuthRequest reqObject) {
            string requestJson = jsSerializer.Serialize(reqObject);
            // Logs the full request and reply JSON at Trace level, so whatever the request holds
            // appears in the log when tracing is on.
            _logger.Trace("[Method]SendSubscriptionAuthRequest Input: {0}", requestJson);
            string outJson = httpAgent.PostRequest(HNProperties.SerivceJoinAUthUrl, "application/json", requestJson);
            _logger.Trace("[Method]SendSubscriptionAuthRequest Output: {0}", outJson);
            SubscriptionAuthResponse res = null;
            // A null or empty reply returns null instead of throwing, the same rule every typed
            // method below follows.
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<SubscriptionAuthResponse>(outJson);

            }
            return res;
        }

        /// <summary>
        /// Same shape as the subscription call but without tracing.
        /// </summary>
        public ServiceUsageAuthResponse SendServiceUsageAuthRequest(ServiceUsageAuthRequest reqObject) {
            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.SerivceUsageAuthUrl, "application/json", requestJson);
            ServiceUsageAuthResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<ServiceUsageAuthResponse>(outJson);

            }
            return res;
        }

        /// <summary>
        /// Posts a reissue request but reads the reply as the same ServiceUsageAuthResponse type
        /// the usage request uses, so both endpoints must answer in that shape.
        /// </summary>
        public ServiceUsageAuthResponse SendServiceReUsageAuthRequest(ServiceReissueAuthRequest reqObject) {
            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.SerivceReissueAuthUrl, "application/json", requestJson);
            ServiceUsageAuthResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<ServiceUsageAuthResponse>(outJson);

            }
            return res;
        }

        public string SendHtmlServiceRequestMessge(string serviceUrl, ServiceRequestMessage reqObject) {
         
            string requestJson = jsSerializer.Serialize(reqObject);

            // The endpoint is the service context name plus / plus serviceUrl with no trimming,
            // e.g. context ctx and serviceUrl guide give ctx/guide, while /guide would give
            // ctx//guide.
            string outJson = httpAgent.PostRequest(HNProperties.ServiceContextName + "/" + serviceUrl, "application/json", requestJson);

            // Returns the raw reply unparsed, so null or empty text reaches the caller as is.
            return outJson;
        }

        public List<DrugTakingGuide> SendDataServiceRequestMessge(string serviceUrl, ServiceRequestMessage reqObject) {
           
            string requestJson = jsSerializer.Serialize(reqObject);

            string outJson = httpAgent.PostRequest(HNProperties.ServiceContextName + "/" + serviceUrl, "application/json", requestJson);
            List<DrugTakingGuide> guideList = null;
            // An empty reply gives null, not an empty list; only a JSON array such as [] yields an
            // empty list.
            if (!string.IsNullOrEmpty(outJson)) {
                guideList = jsSerializer.Deserialize<List<DrugTakingGuide>>(outJson);
            }
            return guideList;
        }

        /// <summary>
        /// Control and status requests go to separate endpoints and come back as separate response
        /// types.
        /// </summary>
        public ServiceControlResponse SendServiceControlRequest(ServiceControlRequest reqObject) {
            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.SerivceContorlUrl, "application/json", requestJson);
            ServiceControlResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<ServiceControlResponse>(outJson);

            }
            return res;
        }

        /// <summary>
        /// The status reply has its own ServiceControlStatusResponse type rather than the control
        /// response.
        /// </summary>
        public ServiceControlStatusResponse SendServiceControlStatusRequest(ServiceControlStatusRequest reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.SerivceContorlStatusUrl, "application/json", requestJson);
            ServiceControlStatusResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<ServiceControlStatusResponse>(outJson);

            }
            return res;
        }

        /// <summary>
        /// This reply type is shared with SendContentDetailInfoRequest, which reads its reply into
        /// the same class.
        /// </summary>
        public ContentProvidingHistoryResponse SendContentProvidingHistoryRequest(ContentProvidingHistoryRequest reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.SerivceHistorylUrl, "application/json", requestJson);
            ContentProvidingHistoryResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<ContentProvidingHistoryResponse>(outJson);

            }
            return res;
        }

        /// <summary>
        /// Looks up supply content through FindSupplyContentUrl and returns null when the reply is
        /// empty.
        /// </summary>
        public FindSupplyContentResponse SendSupplyConentInfoRequest(FindSupplyContentRequest reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.FindSupplyContentUrl, "application/json", requestJson);
            FindSupplyContentResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<FindSupplyContentResponse>(outJson);

            }
            return res;
        }



        /// <summary>
        /// The deletion result arrives as a ContentHistoryDeleteResponse; null means the server
        /// sent no body.
        /// </summary>
        public ContentHistoryDeleteResponse SendContentHistoryDeleteRequest(ContentHistoryDeleteRequest reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.DeleteSerivceHistorylUrl, "application/json", requestJson);
            ContentHistoryDeleteResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<ContentHistoryDeleteResponse>(outJson);

            }
            return res;
        }

        /// <summary>
        /// Upload and download of pharmacy service settings use distinct request, response and
        /// endpoint values but the same post-then-parse steps.
        /// </summary>
        public PharmServiceSettingUploadResponse SendServiceSettingUploadRequest(PharmServiceSettingUploadRequest reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.PharmSettingUploadtUrl, "application/json", requestJson);
            PharmServiceSettingUploadResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<PharmServiceSettingUploadResponse>(outJson);

            }
            return res;
        }

        /// <summary>
        /// Download mirrors upload with its own request and response types.
        /// </summary>
        public PharmServiceSettingDownloadResponse SendServiceSettingDownloadRequest(PharmServiceSettingDownloadRequest reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.PharmSettingDownloadtUrl, "application/json", requestJson);
            PharmServiceSettingDownloadResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<PharmServiceSettingDownloadResponse>(outJson);

            }
            return res;
        }

        /// <summary>
        /// Detail info is read into ContentProvidingHistoryResponse, so the detail endpoint must
        /// reply in the history reply's shape.
        /// </summary>
        public ContentProvidingHistoryResponse SendContentDetailInfoRequest(ContentDetailInfoRequest reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.ContentsDetailInfoReqUrl, "application/json", requestJson);
            ContentProvidingHistoryResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<ContentProvidingHistoryResponse>(outJson);

            }
            return res;
        }

        /// <summary>
        /// The whole request object is serialized into the body, so every field it carries is sent;
        /// the reply is only a SimpleResponse.
        /// </summary>
        public SimpleResponse SendChangePasswordNorlador(NorladorPharmacyInfoPwdChangeRequest reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.NorladorChangePasswordUrl, "application/json", requestJson);
            SimpleResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<SimpleResponse>(outJson);

            }
            return res;
        }

        /// <summary>
        /// Returns the server's answer to a supply result, unlike the error and status reports
        /// below, which drop theirs.
        /// </summary>
        public ServiceSupplyResultResponse SendServiceResultReport(ServiceSupplyResultReport reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.ServiceResultReportUrl, "application/json", requestJson);
            ServiceSupplyResultResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<ServiceSupplyResultResponse>(outJson);

            }
            return res;
        }

        public void SendServiceErrorReport(ServiceErrorReport reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            // The reply is fetched and then ignored, so the caller learns nothing of the outcome
            // except through an exception from PostRequest.
            string outJson = httpAgent.PostRequest(HNProperties.ServiceErrorReportUrl, "application/json", requestJson);
        }

        public void SendProgramStatusReport(ProgramStatusReport reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            // Likewise fire-and-forget: the reply text is discarded once the post completes.
            string outJson = httpAgent.PostRequest(HNProperties.ProgStatusReportUrl, "application/json", requestJson);

        }

        /// <summary>
        /// A null result means an empty reply; callers must check it before use.
        /// </summary>
        public ClientProgramUpdateResponse SendClientUpdateRequest(ClientProgramUpdateRequest reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.ClientProgramUpdateUrl, "application/json", requestJson);
            ClientProgramUpdateResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<ClientProgramUpdateResponse>(outJson);

            }
            return res;
        }

        /*본사- NorlaDor 간의 통신 함수들 */

        public NorladorSubscriptionResponse SendNorladorAuthRequest(NorladorSubscriptionRequest request) {
            // This call and the four after it use endpoints named with the Norlador prefix; a null
            // result again means an empty reply.
            string requestJson = jsSerializer.Serialize(request);
            string outJson = httpAgent.PostRequest(HNProperties.NorladorServiceAuthUrl, "application/json", requestJson);
            NorladorSubscriptionResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<NorladorSubscriptionResponse>(outJson);

            }
            return res;
        }

        /// <summary>
        /// The check result comes back only as a SimpleResponse, the same type the password and
        /// envelope updates use.
        /// </summary>
        public SimpleResponse SendLoginIdUniqueCheckRequest(PbLoginIdUniqCheckRequest request) {
            string requestJson = jsSerializer.Serialize(request);
            string outJson = httpAgent.PostRequest(HNProperties.NorladorCheckUniqueLoginIdUrl, "application/json", requestJson);
            SimpleResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<SimpleResponse>(outJson);

            }

            return res;
        }


        /// <summary>
        /// The join reply is read as SubscriptionAuthResponse, the same type
        /// SendSubscriptionAuthRequest returns, so both endpoints must answer in that shape.
        /// </summary>
        public SubscriptionAuthResponse SendEvdevioMemerJoinRequest(NorladorPhamacyInfoJoinRequest request) {

            string requestJson = jsSerializer.Serialize(request);
            string outJson = httpAgent.PostRequest(HNProperties.NorladorPhamacyInfoJoinUrl, "application/json", requestJson);
            SubscriptionAuthResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<SubscriptionAuthResponse>(outJson);

            }

            return res;
        }

        /// <summary>
        /// Envelope list and envelope update are a pair: the list reply is typed, while the update
        /// reply is only a SimpleResponse.
        /// </summary>
        public EnvelopeInfoListResponse SendEnvlInfoListRequest(EnvelopeInfoListRequest request) {

            string requestJson = jsSerializer.Serialize(request);
            string outJson = httpAgent.PostRequest(HNProperties.NorladorGuideEnvlFormatListUrl, "application/json", requestJson);
            EnvelopeInfoListResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<EnvelopeInfoListResponse>(outJson);

            }

            return res;
        }

        public SimpleResponse SendPharmEnvlInfoUpdRequest(PharmEnvelopeUpdateRequest request) {

            string requestJson = jsSerializer.Serialize(request);
            string outJson = httpAgent.PostRequest(HNProperties.NorladorUpdateGuideEnvlFormatUrl, "application/json", requestJson);
            SimpleResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<SimpleResponse>(outJson);

            }

            return res;
        }

        public ContentProvidingHistoryBatchResponse SendContentHistoryBatchRequest(ContentProvidingHistoryBatchRequest request) {

            string requestJson = jsSerializer.Serialize(request);
            // Writes the serialized request to standard output before posting; no other method
            // here does.
            System.Console.WriteLine(requestJson);
            string outJson = httpAgent.PostRequest(HNProperties.ContentHistoryBatchReqUrl, "application/json", requestJson);
            ContentProvidingHistoryBatchResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<ContentProvidingHistoryBatchResponse>(outJson);

            }

            return res;
        }

        /// <summary>
        /// Get, update and delete of data PC info share PharmDataPcRequest and PharmDataPcResponse
        /// and differ only in the endpoint, so the endpoint alone selects the action.
        /// </summary>
        public PharmDataPcResponse GetDataPcInfos(PharmDataPcRequest reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.DataPcGetUrl, "application/json", requestJson);
            PharmDataPcResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<PharmDataPcResponse>(outJson);

            }

            return res;
        }

        public PharmDataPcResponse UpdateDataPcInfos(PharmDataPcRequest reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.DataPcUpdateUrl, "application/json", requestJson);
            PharmDataPcResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<PharmDataPcResponse>(outJson);

            }

            return res;
        }

        /// <summary>
        /// Deletion also returns PharmDataPcResponse rather than a dedicated delete reply type.
        /// </summary>
        public PharmDataPcResponse DeleteDataPcInfos(PharmDataPcRequest reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.DataPcDeleteUrl, "application/json", requestJson);
            PharmDataPcResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<PharmDataPcResponse>(outJson);

            }

            return res;
        }

        /// <summary>
        /// Setting and reading the print option both return PharmacistNamePrintResponse.
        /// </summary>
        public PharmacistNamePrintResponse SetPharmacistNamePrintOption(PharmacistNamePrintRequest reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.SetPrintPharmacistUrl, "application/json", requestJson);
            PharmacistNamePrintResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<PharmacistNamePrintResponse>(outJson);

            }

            return res;
        }

        /// <summary>
        /// Reading the option needs only a BasicRequest rather than a PharmacistNamePrintRequest.
        /// </summary>
        public PharmacistNamePrintResponse GetPharmacistNamePrintOption(BasicRequest reqObject) {

            string requestJson = jsSerializer.Serialize(reqObject);
            string outJson = httpAgent.PostRequest(HNProperties.GetPrintPharmacistUrl, "application/json", requestJson);
            PharmacistNamePrintResponse res = null;
            if (!string.IsNullOrEmpty(outJson)) {
                res = jsSerializer.Deserialize<PharmacistNamePrintResponse>(outJson);

            }

            return res;
        }
    }

}
