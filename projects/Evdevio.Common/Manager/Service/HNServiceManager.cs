/*
 * Handles one service request given as two JSON strings: a prescription and its drug list.
 * DoExecute deserializes both and runs a fixed chain of workers over one shared
 * ServiceRequestArgument and ServiceProcessResult: value check, readiness, customer data
 * collection, conversion, panel data, service type decision, authorization, auth result handling
 * and closing. The auth worker's PharmHttpAgent is handed to the result handler and then on to
 * closing. Each exception type maps to a PharmServiceResult, and the result that stands at the end
 * is serialized into ResultJsonString.
 */
using Evdevio.Args;
using Evdevio.Worker.Service;
using slf4net;
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using Evdevio.Message.Service;
using Evdevio.Message.Internal;
using Evdevio.Message.Agent;
using Evdevio.Util;

namespace Evdevio.Manager.Service
{
    public class HNServiceManager : BaseManager
    {

        /// <summary>
        /// Raw JSON kept from the constructor. Parsing waits until DoExecute, so parse errors
        /// become failure results rather than constructor exceptions.
        /// </summary>
        private string prescriptionJsonString;
        private string prescriptionDrugJsonString;


        private Prescription prescription;
        private List<PrescriptionDrug> prescriptionDrugs;
        public PharmServiceResult PharmServiceResult { get; set; }
        /// <summary>
        /// JSON form of PharmServiceResult, written at the end of DoExecute after success and after
        /// each handled failure.
        /// </summary>
        public String ResultJsonString { get; set; }

        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(HNServiceManager));


        public HNServiceManager(String prescriptionJsonString, String prescriptionDrugJsonString)
            : base()
        {
            this.prescriptionJsonString = prescriptionJsonString;
            this.prescriptionDrugJsonString = prescriptionDrugJsonString;
        }

        protected override void DoExecute()
        {

            _logger.Info("============================== Start Processing ==============================");
            // One serializer parses the input and also writes ResultJsonString after the try.
            JavaScriptSerializer jss = new JavaScriptSerializer();
            
         

            try
            {
                //JSON

                prescription = jss.Deserialize<Prescription>(prescriptionJsonString);
                // A null string throws ArgumentNullException and malformed JSON throws
                // ArgumentException; the first catch maps both to code 100. It also takes any
                // ArgumentException raised by a later worker.
                prescriptionDrugs = jss.Deserialize<List<PrescriptionDrug>>(prescriptionDrugJsonString);


                ServiceRequestArgument serviceArgument = new ServiceRequestArgument(ref prescription, ref prescriptionDrugs);
                ServiceProcessResult result = new ServiceProcessResult();

                // From here the workers run strictly in sequence on the same argument and result,
                // so each can use what earlier ones stored. An exception from any one skips all
                // later ones.
                PrescriptionValueChecker prescriptionValueChecker = new PrescriptionValueChecker(ref serviceArgument, ref result);
                prescriptionValueChecker.Work();

              

                ServiceReadyWorker serviceReadyWorker = new ServiceReadyWorker(ref serviceArgument, ref result);

                serviceReadyWorker.Work();


                CustomerServiceDataCollector customerServiceDataCollector = new CustomerServiceDataCollector(ref serviceArgument, ref result);
                customerServiceDataCollector.Work();

                ServiceDataConverter serviceDataConverter = new ServiceDataConverter(ref serviceArgument, ref result);
                serviceDataConverter.Work();

              

                NorladorPanelDataWorker NorladorPanelDataWorker = new NorladorPanelDataWorker(ref serviceArgument, ref result);
                NorladorPanelDataWorker.Work();

               

                ProvidingServiceTypeDecider providingServiceTypeDecider = new ProvidingServiceTypeDecider(ref serviceArgument, ref result);
                providingServiceTypeDecider.Work();


                ServiceAuthWorker authWorker = new ServiceAuthWorker(ref serviceArgument, ref result);
                authWorker.Work();

              

                ServiceAuthResultHandlingWorker authResultHandlerWorker = new ServiceAuthResultHandlingWorker(ref serviceArgument, ref result);
                authResultHandlerWorker.PharmHttpAgent = authWorker.PharmHttpAgent;
                authResultHandlerWorker.Work();


                ServiceClosingWorker serviceClosingWorker = new ServiceClosingWorker(ref serviceArgument, ref result);
                // Closing takes the agent from the result handler, which was given the auth
                // worker's agent just above.
                serviceClosingWorker.PharmHttpAgent = authResultHandlerWorker.PharmHttpAgent;
                serviceClosingWorker.Work();
                 

                // Copied only after closing finishes; on any exception this line is skipped and a
                // catch supplies the result.
                PharmServiceResult = result.PharmServiceResult;
               
            }
            catch (ArgumentException argumentException)
            {
                // The first matching catch wins. ArgumentException gives code 100,
                // InvalidOperationException and unlisted exceptions give 199, PharmException gives
                // 102, and PharmServiceException keeps its own result.
                PharmServiceResult = new PharmServiceResult();
                PharmServiceResult.serviceResult = "F";
                PharmServiceResult.reasonCode = 100;
                PharmServiceResult.reasonDescription = Global.ServiceResultDescription.GetServiceResultDescription(Global.ServiceResultCode.INVALID_ARGUMENT);
                // ToString adds the exception type and stack trace to the description, whereas the
                // PharmException case appends only Message.
                PharmServiceResult.reasonDescription += "[" + argumentException.ToString() + "]";
                _logger.Error(argumentException, "Argument JSON Exception Occured ");
            }
            catch (InvalidOperationException jsonException)
            {
                PharmServiceResult = new PharmServiceResult();
                PharmServiceResult.serviceResult = "F";
                PharmServiceResult.reasonCode = 199;
                PharmServiceResult.reasonDescription = Global.ServiceResultDescription.GetServiceResultDescription(Global.ServiceResultCode.UNKNOW_ERROR);
                PharmServiceResult.reasonDescription += "[" + jsonException.ToString() + "]";
                _logger.Error(jsonException, "JSON Invalid Operation Exception Occured ");
            }
            catch (Exception.PharmServiceException serviceException)
            {
                // The result carried by the exception is used as is, and its reasonDescription is
                // broadcast as an internal error notice before logging.
                PharmServiceResult = serviceException.PharmServiceResult;
                broadcastServiceError(PharmServiceResult.reasonDescription);
                _logger.Error(serviceException.InnerException, serviceException.Message);
            }
            catch (Exception.PharmException jsonException)
            {
                PharmServiceResult = new PharmServiceResult();
                PharmServiceResult.serviceResult = "F";
                PharmServiceResult.reasonCode = 102;
                PharmServiceResult.reasonDescription = Global.ServiceResultDescription.GetServiceResultDescription(Global.ServiceResultCode.JSON_INVALID_OPERATION);
                PharmServiceResult.reasonDescription += "[" + jsonException.Message + "]";
                _logger.Error(jsonException, "JSON Invalid Operation Exception Occured ");
            }
            catch (System.Exception ex)
            {
                // Last resort for every other exception: code 199 with the full exception text,
                // followed by an error report sent through PharmHttpAgent.
                PharmServiceResult = new PharmServiceResult();
                PharmServiceResult.serviceResult = "F";
                PharmServiceResult.reasonCode = 199;
                PharmServiceResult.reasonDescription = Global.ServiceResultDescription.GetServiceResultDescription(Global.ServiceResultCode.UNKNOW_ERROR);
                PharmServiceResult.reasonDescription += "[" + ex.ToString() + "]";
                _logger.Error(ex, "서비스처리중에 에러발생" );
                SendErrorReport(ex);
            }
            // Runs after success and after each catch, so ResultJsonString is set unless a catch
            // block itself throws.
            ResultJsonString = jss.Serialize(PharmServiceResult);
            _logger.Info("============================== End Processing ==============================");

        }


        /// <summary>
        /// Builds a ServiceErrorReport from the subscription's service id, the local time, the
        /// named assembly's version and the exception's stack trace, then sends it with a new
        /// PharmHttpAgent.
        /// </summary>
        private void SendErrorReport(System.Exception ex)
        {
            PharmHttpAgent pharmHttpAgent = new PharmHttpAgent();


            ServiceErrorReport serviceErrorReport = new ServiceErrorReport("PBSL");

            // int.Parse throws if ServiceId is null or not numeric. That happens outside the try
            // below, so the exception escapes DoExecute's final catch and ResultJsonString is
            // never set.
            serviceErrorReport.serviceId = int.Parse(Config.HNConfigManager.Instance.GetSubscriptionInfo().ServiceId);
            serviceErrorReport.localTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            serviceErrorReport.clientAppVersion = AssemblyInfoFinder.FindAssemblyVersion("EltaRio.dll").ToString();
          
            // Only the stack trace is sent, without the message or exception type.
            serviceErrorReport.errorDescription = ex.StackTrace;

            try
            {
                // A failed send is only logged, so the failure result already built still stands.
                pharmHttpAgent.SendServiceErrorReport(serviceErrorReport);
            }
            catch (System.Exception exception)
            {
                _logger.Error(exception, "서비스 에러 전송중 에러 발생");
            }

        }

        /// <summary>
        /// Wraps the text in an ERR notice with the current local time and a fixed title, then
        /// broadcasts it as an RPT-SVC-ERR internal message.
        /// </summary>
        private void broadcastServiceError(string noticeContent)
        {

            //broadcast
            InternalMessage broadcastNotice = new InternalMessage("RPT-SVC-ERR");
            PharmInternalNoticeMsg noticeMsg = new PharmInternalNoticeMsg();
           
            noticeMsg.NoticeType = "ERR";
            noticeMsg.NoticeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            noticeMsg.NoticeTitle = "헬스네비 서비스 오류";
            noticeMsg.NoticeContent = noticeContent;
           
            broadcastNotice.MessageBody = noticeMsg;

            InternalMessageAgent.Broadcast(broadcastNotice);
        }

    }
    
}
