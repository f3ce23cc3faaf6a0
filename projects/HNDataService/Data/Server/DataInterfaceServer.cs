/*
 * Runs a TCP request server that turns each decoded InternalMessage into a database lookup or
 * change, then sends one reply back through the same socket handler. The constructor only wires an
 * AsyncTcpServer to this instance. StartService must run before any input arrives, because it
 * builds the table that maps message IDs to private handler methods and then starts listening.
 * HandleInput strips the ID prefix, picks a handler and calls it on the calling thread. Each
 * handler casts the body to its request type, fills a reply with a result flag, code and
 * description, catches its own data errors so that a failure still produces a reply, and sends a
 * reply built from the request header. The helpers at the bottom wrap the customer, drug,
 * prescription, restriction, contents and pharmacist services; they create a new service object on
 * every call and take dates from the local clock.
 */
using slf4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Evdevio.Message.Internal;
using Evdevio.Net.Handler;
using Evdevio.Net.Tcp;
using Evdevio.Message.Handler;
using Evdevio.Data.Model;
using Evdevio.Data.Service;
using Evdevio.Generic.Filter;
using System.Net.Sockets;
using Evdevio.Global;

namespace Evdevio.Data.Server
{
    /// <summary>
    /// Passes itself as the input handler to its own AsyncTcpServer and to the message handler
    /// factory, so one instance owns both the listener and the dispatch logic.
    /// </summary>
    public class DataInterfaceServer : ISocketInputHandler
    {
        /// <summary>
        /// Shared by every instance. Handlers log data and send failures here instead of rethrowing
        /// them, except for the writes that the drug query makes after its reply.
        /// </summary>
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(DataInterfaceServer));
        /// <summary>
        /// The signature every dispatched handler has: the socket handler to reply on, and the
        /// decoded request whose header is reused for the reply.
        /// </summary>
        private delegate void RequestMessageHandler(ISocketEventHandler handler, InternalMessage reqMsg);
        /// <summary>
        /// Keyed by message ID with its prefix removed. It stays null until InitHandlerTable runs
        /// from StartService, so HandleInput called before StartService fails with
        /// NullReferenceException.
        /// </summary>
        private Dictionary<string, RequestMessageHandler> RequestMessageHandlerTable;
        /// <summary>
        /// Created once in the constructor and never replaced. StartService and StopService only
        /// start and stop its listening.
        /// </summary>
        private AsyncTcpServer asyncTcpServer;

        public DataInterfaceServer()
        {
            // The server is built here but not started. The port comes from
            // GlobalProperty.DataServerPort, and the same instance serves both as the input
            // handler and as the argument to the message handler factory.
            asyncTcpServer = new AsyncTcpServer(GlobalProperty.DataServerPort, this, new InternalMessageHandlerFactory(this));
        }

        /// <summary>
        /// Builds a new table of twelve entries each time it is called, replacing any earlier
        /// table. Dictionary.Add throws on a repeated key, so any new ID added here must differ
        /// from every existing one.
        /// </summary>
        private void InitHandlerTable()
        {
            RequestMessageHandlerTable = new Dictionary<string, RequestMessageHandler>();
            RequestMessageHandlerTable.Add("QRY-CUS-DRG", new RequestMessageHandler(handleRequestCustomerDrug));
            RequestMessageHandlerTable.Add("QRY-CUS-DAT", new RequestMessageHandler(handleRequestFindCustomer));
            RequestMessageHandlerTable.Add("UPD-CUS-DAT", new RequestMessageHandler(handleRequestUpdCustomerData));
            RequestMessageHandlerTable.Add("QRY-DOC-DAT", new RequestMessageHandler(handleRequestFindDoctorService));
            RequestMessageHandlerTable.Add("UPD-DOC-DAT", new RequestMessageHandler(handleRequestUpdDoctorService));
            RequestMessageHandlerTable.Add("QRY-CUS-CNTN", new RequestMessageHandler(handleRequestFindCusotmerContents));
            RequestMessageHandlerTable.Add("UPD-CUS-CNTN", new RequestMessageHandler(handleRequestUpdCusotmerContents));
            RequestMessageHandlerTable.Add("DEL-CUS-CNTN", new RequestMessageHandler(handleRequestDelCusotmerContents));
            RequestMessageHandlerTable.Add("QRY-PMC-DAT", new RequestMessageHandler(handleRequestFindPharmacist));
            RequestMessageHandlerTable.Add("UPD-PMC-DAT", new RequestMessageHandler(handleRequestUpdPharmacist));
            RequestMessageHandlerTable.Add("DEL-PMC-DAT", new RequestMessageHandler(handleRequestDelPharmacist));
            // The ping entry does no database work; its handler only echoes the request header
            // back.
            RequestMessageHandlerTable.Add("QRY-SYS-PNG", new RequestMessageHandler(handleRequestPing));
        }

        public void StartService()
        {
            _logger.Trace("StartService");
            // The table must exist before listening starts. Otherwise the first request could
            // reach HandleInput while the table is still null.
            InitHandlerTable();
            asyncTcpServer.StartListen();
        }

        public void StopService()
        {
            _logger.Trace("StopService");
            if(asyncTcpServer != null)
            {
                asyncTcpServer.StopListen();
            }
        }

        /// <summary>
        /// Dispatches one decoded message. It runs the chosen handler synchronously and returns
        /// only after the reply is sent and, for the drug query, after that query's follow-up
        /// writes.
        /// </summary>
        public void HandleInput(ISocketEventHandler handler, object message)
        {
            _logger.Trace("HandleInput");

            // The cast throws InvalidCastException for any other object type, and nothing in this
            // method catches it.
            InternalMessage msgReq = (InternalMessage)message;
            // The prefix is removed first because the table keys are bare IDs. An ID without an
            // entry makes the indexer throw KeyNotFoundException to the caller, and no reply is
            // sent.
            RequestMessageHandler handlerFunc = RequestMessageHandlerTable[InternalMessage.RemovePrefixFromMessageId(msgReq.MessageHeader.MessageId)];
            handlerFunc(handler, msgReq);

        }

        /// <summary>
        /// Replies with a message that carries only the request header and no body, which is all a
        /// ping reply holds.
        /// </summary>
        private void handleRequestPing(ISocketEventHandler handler, InternalMessage reqMsg)
        {
            _logger.Trace("PING Received");
            InternalMessage responseMasssage = new InternalMessage(reqMsg.MessageHeader);
            try
            {
                handler.Send(responseMasssage.GetMessageBytes());
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[handleRequestUpdDoctorService]Message Sending Error");
            }
        }

        /// <summary>
        /// Handles a drug query at visit time. It finds or creates the customer, gathers the
        /// customer's and the doctor's restriction data, past drug dates, the doctor's last
        /// prescribed list and the content history, and sends that reply. Only after that does it
        /// write this visit's data back, so the reply shows the state as it was before this
        /// request.
        /// </summary>
        private void handleRequestCustomerDrug(ISocketEventHandler handler, InternalMessage reqMsg)
        {
            _logger.Trace("handleRequestCustomerDrug");
            CustomerDrugQryReqMsg customerDrugReqMsg = (CustomerDrugQryReqMsg)reqMsg.MessageBody;
            InternalMessage responseMasssage = new InternalMessage(reqMsg.MessageHeader);
            CustomerDrugQryRspMsg customerDrugQryRspMsg = new CustomerDrugQryRspMsg();
            // The reply starts as a success. The catch block overwrites these three fields with
            // failure values if any lookup throws.
            customerDrugQryRspMsg.Result = "S";
            customerDrugQryRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CUS", InternalMessageResultCodeTable.ResultCode.SUCCESS);
            customerDrugQryRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.SUCCESS);
            customerDrugQryRspMsg.CustomerServiceData = new CustomerServiceData();

            // True only when this request created the customer. It skips lookups that cannot find
            // anything for a fresh id, and it selects which writes run after the reply.
            bool mewCustomerFlag = false;
            Customer customer = null;
            // Starts empty rather than null, so the loop over it after the reply still works when
            // the lookup is skipped or fails.
            IList<CustomerDrug> customerDrugList = new List<CustomerDrug>();
            DoctorPrescriptDrug prescribedDrug = null;
            DoctorRestrictService serviceBlockedDoctor = null;

            try
            {
                // Matches on name, birth date and gender code, and blank values are left out of
                // the filter. When several customers match, the first returned row is used.
                IList<Customer> customers = this.findCustomerByInfo(customerDrugReqMsg.customerName, customerDrugReqMsg.birthDate, customerDrugReqMsg.genderCode);
                if(customers == null || customers.Count == 0)
                {
                    //insert Customer
                    customer =  new Customer();
                    customer.Name = customerDrugReqMsg.customerName;
                    customer.BirthDate = customerDrugReqMsg.birthDate;
                    customer.GenderCode = customerDrugReqMsg.genderCode;
                    // insertCustomer stamps the first and latest visit dates and sets CustomerId
                    // from the value that Add returns.
                    customer = this.insertCustomer(customer);
                    mewCustomerFlag = true;
                }
                else
                {
                    customer = customers[0];
                }

                // For a new customer this is the id that insertCustomer just assigned.
                customerDrugQryRspMsg.CustomerServiceData.CustomerId = customer.CustomerId;
                // A comma-separated string becomes a list; for example "A,B" gives ["A","B"]. Null
                // or an empty string gives null rather than an empty list.
                customerDrugQryRspMsg.CustomerServiceData.LimitedServices = 
                        (customer.RestrictServices == null || customer.RestrictServices.Equals(string.Empty))
                        ? null : new List<string>(customer.RestrictServices.Split(','));
                customerDrugQryRspMsg.CustomerServiceData.Memo = customer.Memo;
                customerDrugQryRspMsg.CustomerServiceData.FirstVisitDate = customer.FirstVisitDate;
                customerDrugQryRspMsg.CustomerServiceData.LatestVisitDate = customer.LatestVisitDate;

                // Doctor restrictions are looked up for new and existing customers alike, keyed by
                // hospital org number and license number. No matching row leaves
                // DoctorBlockedServices unset.
                serviceBlockedDoctor = this.findDoctorRestrictServiceByPK(customerDrugReqMsg.hospitalOrgNo, customerDrugReqMsg.doctorLicenseNo);
                if (serviceBlockedDoctor != null)
                {
                    customerDrugQryRspMsg.CustomerServiceData.DoctorBlockedServices =
                             (serviceBlockedDoctor.RestrictServices == null || serviceBlockedDoctor.RestrictServices.Equals(string.Empty))
                             ? null : new List<string>(serviceBlockedDoctor.RestrictServices.Split(','));
                }
                
                // For a new customer the drug, prescription and content lookups are skipped, so
                // those reply fields stay unset.
                if(mewCustomerFlag == false)
                {
                    // Only rows whose drug code is among the requested codes come back. The list
                    // therefore tells which of today's drugs this customer has had before.
                    customerDrugList = findCustomerDrugs(customer.CustomerId, customerDrugReqMsg.drugCodeList);

                    // DrugPrescriptDates is left unset, rather than set to an empty list, when no
                    // row matches.
                    if(customerDrugList.Count > 0)
                    {
                        customerDrugQryRspMsg.CustomerServiceData.DrugPrescriptDates = new List<DrugPrescriptDate>();
                        foreach (CustomerDrug customerDrug in customerDrugList)
                        {
                            DrugPrescriptDate drugPrescriptDate = new DrugPrescriptDate();
                            drugPrescriptDate.DrugCode = customerDrug.DrugCode;
                            drugPrescriptDate.PrescriptDate = customerDrug.LatestDate;
                            customerDrugQryRspMsg.CustomerServiceData.DrugPrescriptDates.Add(drugPrescriptDate);
                        }
                    }

                        // The previous list is read before the update after the reply overwrites
                        // it, so the reply shows the doctor's last list and not today's.
                        prescribedDrug = this.findDoctorPrescriptDrug(customer.CustomerId, customerDrugReqMsg.hospitalOrgNo, customerDrugReqMsg.doctorLicenseNo);
                        if (prescribedDrug != null)
                        {
                            customerDrugQryRspMsg.CustomerServiceData.PrevPrescriptDrugs = (prescribedDrug.DrugCodes == null || prescribedDrug.DrugCodes.Equals(string.Empty))
                                ? null : new List<string>(prescribedDrug.DrugCodes.Split(','));
                        }

                        // ToList copies the service result into a list. An empty result gives an
                        // empty list, not null.
                        customerDrugQryRspMsg.CustomerServiceData.CustomerContentsList =
                            findCustomerContentsByCustomerId(customer.CustomerId).ToList();
                }

            }
            catch(System.Exception e)
            {
                // Any exception in the lookups turns the reply into a failure. Fields already
                // placed into CustomerServiceData are not cleared.
                customerDrugQryRspMsg.Result = "F";
                customerDrugQryRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CUS", InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                customerDrugQryRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                _logger.Error(e, "[handleRequestCustomerDrug]환자정보조회 처리중 에러 발생");
            }

            responseMasssage.MessageBody = customerDrugQryRspMsg;

            try
            {
                // A send failure is only logged, and the database writes below still run.
                handler.Send(responseMasssage.GetMessageBytes());
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[handleRequestCustomerDrug]Message Sending Error");
            }

            // customer stays null only if the first lookup threw before any assignment. In that
            // case there is nothing to record.
            if(customer == null)
            {
                return;
            }

            // Nothing from here on is inside a try block. A database error here propagates out of
            // HandleInput after the client has already received its reply.
            if(mewCustomerFlag == false)
            {
                // 마지막내원일자 갱신
                customer.LatestVisitDate = DateTime.Now.ToString("yyyyMMdd");
                // updateCustomer also refreshes UpdateDate. LatestVisitDate is the eight-digit
                // year-month-day local date.
                updateCustomer(customer);
                
                // prevDrugList holds the requested codes that already have a row for this
                // customer.
                IList<string> prevDrugList = new List<string>();
                foreach(CustomerDrug customerDrug in customerDrugList)
                {
                    prevDrugList.Add(customerDrug.DrugCode);
                }

                // 마지막내원일자 갱신
                if(prevDrugList.Count > 0)
                {
                    // Existing rows get today's date as their latest date. Example: a request for
                    // [A,B,C] with a stored row only for A gives prevDrugList [A], so A is updated
                    // here and B and C are inserted below.
                    updateCustomerDrug(customer.CustomerId, prevDrugList);
                }

                IList<string> newDrugList = new List<string>();
                // Only membership in prevDrugList is checked. A code that is new to this customer
                // and repeated in the request is added to newDrugList once for each occurrence.
                foreach(string drugCode in customerDrugReqMsg.drugCodeList)
                {
                    if(!prevDrugList.Contains(drugCode))
                    {
                        newDrugList.Add(drugCode);
                    }
                }

                //새로 등장한 약품에 대한 약품정보 insert
                if (newDrugList.Count > 0)
                {
                    insertCustomerDrug(customer.CustomerId, newDrugList);
                }

                //마지막 의사처방약품갱신
                if(prescribedDrug != null)
                {
                    // The stored list for this customer, hospital and doctor is replaced by the
                    // whole request list, not merged with the old one.
                    updateDoctorPrescriptDrug(prescribedDrug, customerDrugReqMsg.drugCodeList);
                }
                else
                {
                    // An existing customer's first prescription from this doctor creates the row.
                    insertDoctorPrescriptDrug(customer.CustomerId, customerDrugReqMsg.hospitalOrgNo, customerDrugReqMsg.doctorLicenseNo, customerDrugReqMsg.drugCodeList);
                }
            }
            else
            {
                //약품정보 insert
                insertCustomerDrug(customer.CustomerId, customerDrugReqMsg.drugCodeList);
                // A new customer has no drug or doctor rows yet, so both kinds are inserted with
                // all requested codes, without any lookup.
                insertDoctorPrescriptDrug(customer.CustomerId, customerDrugReqMsg.hospitalOrgNo, customerDrugReqMsg.doctorLicenseNo, customerDrugReqMsg.drugCodeList);
            }

        }

        /// <summary>
        /// Creates or edits a customer. A positive CustomerId means edit the existing row. Zero or
        /// a negative value means insert a new row from the request's name, birth date, gender
        /// code, limited services and memo.
        /// </summary>
        private void handleRequestUpdCustomerData(ISocketEventHandler handler, InternalMessage reqMsg)
        {
            CustomerDataUpdReqMsg customerUpdReqMsg = (CustomerDataUpdReqMsg)reqMsg.MessageBody;
            GeneralRspMsg generalRspMsg = new GeneralRspMsg();
            InternalMessage responseMasssage = new InternalMessage(reqMsg.MessageHeader);
            
            Customer customer = null;
            try
            {
                //update/insert 여부확인
                if(customerUpdReqMsg.CustomerId > 0)
                {
                    // An id with no row leaves customer null, which is reported as DATA_NOT_FOUND
                    // below.
                    customer = findCustomerByPK(customerUpdReqMsg.CustomerId);
                }
                else
                {
                    Customer req = new Customer();
                    req.Name = customerUpdReqMsg.Name;
                    req.BirthDate = customerUpdReqMsg.BirthDate;
                    req.GenderCode = customerUpdReqMsg.GenderCode;
                    req.RestrictServices = customerUpdReqMsg.LimitedServices;
                    req.Memo = customerUpdReqMsg.Memo;
                    // insertCustomer sets the visit dates and the new CustomerId on req, so the
                    // update below targets the row just added.
                    customer = insertCustomer(req);
                }

                // Both paths end by copying Memo and RestrictServices from the request and
                // updating the row. For a fresh insert this writes the same values again and
                // refreshes UpdateDate.
                if(customer != null)
                {
                    customer.Memo = customerUpdReqMsg.Memo;
                    customer.RestrictServices = customerUpdReqMsg.LimitedServices;
                    updateCustomer(customer);

                    generalRspMsg.Result = "S";
                    generalRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CUS", InternalMessageResultCodeTable.ResultCode.SUCCESS);
                    generalRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.SUCCESS);
                }
                else
                {
                    generalRspMsg.Result = "F";
                    generalRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CUS", InternalMessageResultCodeTable.ResultCode.DATA_NOT_FOUND);
                    generalRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.DATA_NOT_FOUND);
                    _logger.Debug("[handleRequestUpdCustomerData] 환자정보를 찾을 수 없습니다. {0}, {1}, {2}, {3}",
                        customerUpdReqMsg.CustomerId, customerUpdReqMsg.Name, customerUpdReqMsg.BirthDate, customerUpdReqMsg.GenderCode);
                }
            }
            catch(System.Exception e)
            {
                generalRspMsg.Result = "F";
                generalRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CUS", InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                generalRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                _logger.Error(e, "[handleRequestUpdCustomerData] 환자정보 처리중에 에러 발생");
            }

            responseMasssage.MessageBody = generalRspMsg;
            try
            {
                handler.Send(responseMasssage.GetMessageBytes());
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[handleRequestUpdCustomerData]Message Sending Error");
            }
        }

        /// <summary>
        /// Searches customers under one of two conditions: "ID" looks up one row by primary key,
        /// and "INFO" filters by name, birth date and gender code. Any other value leaves the list
        /// empty and produces DATA_NOT_FOUND.
        /// </summary>
        private void handleRequestFindCustomer(ISocketEventHandler handler, InternalMessage reqMsg)
        {
            CustomerDataQryReqMsg customerDataReqMsg = (CustomerDataQryReqMsg)reqMsg.MessageBody;
            CustomerDataQryRspMsg customerDataRspMsg = new CustomerDataQryRspMsg();
            InternalMessage responseMasssage = new InternalMessage(reqMsg.MessageHeader);
            // Starts as an empty List, so the count check below also works for an unknown
            // condition.
            IList<Customer> customers = new List<Customer>();

            try
            {
                // Equals on a null QryCondition throws NullReferenceException, which the catch
                // block turns into ETC_ERROR.
                if(customerDataReqMsg.QryCondition.Equals("ID"))
                {
                    Customer customer = findCustomerByPK(customerDataReqMsg.CustomerId);
                    if(customer != null)
                    {
                        customers.Add(customer);
                    }
                }
                else if(customerDataReqMsg.QryCondition.Equals("INFO"))
                {
                    // Blank fields are left out of the filter, so INFO with all three fields blank
                    // adds no conditions.
                    customers = findCustomerByInfo(customerDataReqMsg.Name, customerDataReqMsg.BirthDate, customerDataReqMsg.GenderCode);
                }

                if(customers.Count > 0)
                {
                    customerDataRspMsg.DataCount = customers.Count();
                    // The cast succeeds only if the runtime object is a List<Customer>. If the
                    // service returned another IList type, the InvalidCastException is caught and
                    // reported as ETC_ERROR.
                    customerDataRspMsg.CustomerList = (List<Customer>)customers;

                    customerDataRspMsg.Result = "S";
                    customerDataRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CUS", InternalMessageResultCodeTable.ResultCode.SUCCESS);
                    customerDataRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.SUCCESS);
                }
                else
                {
                    customerDataRspMsg.Result = "F";
                    customerDataRspMsg.DataCount = 0;
                    customerDataRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CUS", InternalMessageResultCodeTable.ResultCode.DATA_NOT_FOUND);
                    customerDataRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.DATA_NOT_FOUND);
                    _logger.Debug("[handleRequestFindCustomer] 환자 정보를 찾을 수 없습니다. {0}, {1}, {2}",
                        customerDataReqMsg.CustomerId, customerDataReqMsg.Name, customerDataReqMsg.BirthDate);
                }
            }
            catch(System.Exception e)
            {
                customerDataRspMsg.Result = "F";
                customerDataRspMsg.DataCount = 0;
                customerDataRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CUS", InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                customerDataRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                _logger.Error(e, "[handleRequestFindCustomer] 환자데이터 처리중에 에러 발생");
            }

            responseMasssage.MessageBody = customerDataRspMsg;

            try
            {
                handler.Send(responseMasssage.GetMessageBytes());
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[handleRequestFindCustomer]Message Sending Error");
            }
        }

        /// <summary>
        /// Searches doctor restriction rows: "PK" by hospital org code and doctor number, "INFO" by
        /// hospital and doctor name, and "ALL" with no conditions. An unknown condition leaves the
        /// list empty and reports DATA_NOT_FOUND, and a null one throws and reports ETC_ERROR.
        /// </summary>
        private void handleRequestFindDoctorService(ISocketEventHandler handler, InternalMessage reqMsg)
        {
            DoctorDataQryReqMsg doctorReqMsg = (DoctorDataQryReqMsg)reqMsg.MessageBody;
            DoctorDataQryRspMsg doctorRspMsg = new DoctorDataQryRspMsg();
            InternalMessage responseMessage = new InternalMessage(reqMsg.MessageHeader);
            IList<DoctorRestrictService> doctors = new List<DoctorRestrictService>();
            try
            {
                if(doctorReqMsg.QryCondition.Equals("PK"))
                {
                    DoctorRestrictService doctor = findDoctorRestrictServiceByPK(doctorReqMsg.HospitalOrgCode, doctorReqMsg.DoctorNo);
                    if(doctor != null)
                    {
                        doctors.Add(doctor);
                    }
                }
                else if(doctorReqMsg.QryCondition.Equals("INFO"))
                {
                    doctors = findDoctorServiceByInfo(doctorReqMsg.HospitalName, doctorReqMsg.DoctorName);
                }else if(doctorReqMsg.QryCondition.Equals("ALL"))
                {
                    // Empty strings make findDoctorServiceByInfo add no conditions, so the filter
                    // passed to Find is empty.
                    doctors = findDoctorServiceByInfo(String.Empty, String.Empty);
                }

                if(doctors.Count > 0)
                {
                    doctorRspMsg.DataCount = doctors.Count();
                    // Same cast rule as in handleRequestFindCustomer: a result that is not a List
                    // becomes an ETC_ERROR reply.
                    doctorRspMsg.DoctorServiceList = (List<DoctorRestrictService>)doctors;

                    doctorRspMsg.Result = "S";
                    // Result codes here come from the "CUS" group, as in the customer handlers.
                    doctorRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CUS", InternalMessageResultCodeTable.ResultCode.SUCCESS);
                    doctorRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.SUCCESS);
                }
                else
                {
                    doctorRspMsg.Result = "F";
                    doctorRspMsg.DataCount = 0;
                    doctorRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CUS", InternalMessageResultCodeTable.ResultCode.DATA_NOT_FOUND);
                    doctorRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.DATA_NOT_FOUND);
                    _logger.Debug("[handleRequestFindDoctorService] 의사서비스 정보를 찾을 수 없습니다. {0}, {1}, {2}, {3}",
                        doctorReqMsg.HospitalOrgCode, doctorReqMsg.DoctorNo, doctorReqMsg.HospitalName, doctorReqMsg.DoctorName);
                }
            }
            catch(System.Exception e)
            {
                doctorRspMsg.Result = "F";
                doctorRspMsg.DataCount = 0;
                doctorRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CUS", InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                doctorRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                _logger.Error(e, "[handleRequestFindDoctorService] 의사서비스데이터 처리중에 에러 발생");
            }

            responseMessage.MessageBody = doctorRspMsg;
            try
            {
                handler.Send(responseMessage.GetMessageBytes());
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[handleRequestFindDoctorService]Message Sending Error");
            }
        }

        /// <summary>
        /// Upserts the restriction row for one hospital code and doctor number. On an existing row
        /// only RestrictServices changes. The hospital, clinic and doctor names in the request are
        /// used only when a new row is inserted.
        /// </summary>
        private void handleRequestUpdDoctorService(ISocketEventHandler handler, InternalMessage reqMsg)
        {
            DoctorDataUpdReqMsg doctorDataUpdReqMsg = (DoctorDataUpdReqMsg)reqMsg.MessageBody;
            GeneralRspMsg generalRspMsg = new GeneralRspMsg();
            InternalMessage responseMasssage = new InternalMessage(reqMsg.MessageHeader);
            DoctorRestrictService doctor = null;

            try
            {
                // Hospital code and doctor number together act as the key for the upsert.
                doctor = findDoctorRestrictServiceByPK(doctorDataUpdReqMsg.HospitalCode, doctorDataUpdReqMsg.DoctorNo);
                //update or insert
                if(doctor != null)
                {
                    doctor.RestrictServices = doctorDataUpdReqMsg.RestrictServices;
                    doctor.RestrictServices = doctorDataUpdReqMsg.RestrictServices;
                    updateDoctorRestrictService(doctor);
                }
                else
                {
                    doctor = new DoctorRestrictService();
                    doctor.HospitalCode = doctorDataUpdReqMsg.HospitalCode;
                    doctor.DoctorNo = doctorDataUpdReqMsg.DoctorNo;
                    doctor.HospitalName = doctorDataUpdReqMsg.HospitalName;
                    doctor.ClinicName = doctorDataUpdReqMsg.ClinicName;
                    doctor.DoctorName = doctorDataUpdReqMsg.DoctorName;
                    doctor.RestrictServices = doctorDataUpdReqMsg.RestrictServices;
                    insertDoctorRestrictService(doctor);
                }
                // Reached from both branches, so the upsert reports success whether it inserted or
                // updated.
                generalRspMsg.Result = "S";
                generalRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CUS", InternalMessageResultCodeTable.ResultCode.SUCCESS);
                generalRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.SUCCESS);
            }
            catch(System.Exception e)
            {
                generalRspMsg.Result = "F";
                generalRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CUS", InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                generalRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                _logger.Error(e, "[handleRequestUpdDoctorService] 의사 서비스 데이터 처리중에 에러 발생");
            }

            responseMasssage.MessageBody = generalRspMsg;
            try
            {
                handler.Send(responseMasssage.GetMessageBytes());
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[handleRequestUpdDoctorService]Message Sending Error");
            }
        }

        /// <summary>
        /// Sets both visit dates to today's eight-digit local date and UpdateDate to a date-time
        /// stamp. It then stores the id returned by Add on the same object and returns that object.
        /// In these custom formats the slash and the colon are the current culture's date and time
        /// separators.
        /// </summary>
        private Customer insertCustomer(Customer customer)
        {
            customer.FirstVisitDate = DateTime.Now.ToString("yyyyMMdd");
            customer.LatestVisitDate = DateTime.Now.ToString("yyyyMMdd");
            customer.UpdateDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            long customerId = new CustomerService().Add(customer);
            customer.CustomerId = customerId;
            
            return customer;
        }

        /// <summary>
        /// Returns whatever the service gives for the id. The callers here treat null as not found.
        /// </summary>
        private Customer findCustomerByPK(long customerId)
        {
            return new CustomerService().GetById(customerId);
        }

        /// <summary>
        /// Adds a condition only for each argument that is neither null nor empty. With all three
        /// blank the filter has no conditions.
        /// </summary>
        private IList<Customer> findCustomerByInfo(string name, string birthDate, string genderCode)
        {
            Filter<Customer> filter = new Filter<Customer>();

            if (name != null && !name.Equals(string.Empty))
            {
                filter.Add(customer => customer.Name, name);
            }

            if (birthDate != null && !birthDate.Equals(string.Empty))
            {
                filter.Add(customer => customer.BirthDate, birthDate);
            }

            if (genderCode != null && !genderCode.Equals(string.Empty))
            {
                filter.Add(customer => customer.GenderCode, genderCode);
            }
            return new CustomerService().Find(filter);
        }

        /// <summary>
        /// Stamps UpdateDate before writing. All other fields are written as the caller left them.
        /// </summary>
        private void updateCustomer(Customer customer)
        {
            CustomerService service = new CustomerService();
            customer.UpdateDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            service.Update(customer);
        }

        /// <summary>
        /// Combines an equality condition on the customer with AddList over the drug codes, so the
        /// query is limited to this customer's rows for the listed codes.
        /// </summary>
        private IList<CustomerDrug> findCustomerDrugs(long customerId, IList<string> drugCodes)
        {
            Filter<CustomerDrug> filter = new Filter<CustomerDrug>();
            filter.Add(d => d.CustomerId, customerId);
            filter.AddList(d => d.DrugCode, drugCodes);
            return new CustomerDrugService().Find(filter);
        }

        /// <summary>
        /// Builds fresh CustomerDrug objects holding only customer id, drug code and today's date,
        /// instead of reusing loaded rows, and sends them in one UpdateRange call. Every object
        /// gets the same date string.
        /// </summary>
        private void updateCustomerDrug(long customerId, IList<string> drugCodes)
        {
            CustomerDrugService service = new CustomerDrugService();
            string latestDate = DateTime.Now.ToString("yyyyMMdd");
            IList<CustomerDrug> drugs = new List<CustomerDrug>();
            foreach(string drugCode in drugCodes)
            {
                CustomerDrug drug = new CustomerDrug();
                drug.CustomerId = customerId;
                drug.DrugCode = drugCode;
                drug.LatestDate = latestDate;
                drugs.Add(drug);
            }
            service.UpdateRange(drugs);
        }

        /// <summary>
        /// Builds the objects the same way as updateCustomerDrug and stores them with AddRange.
        /// Each code becomes one object, duplicates included.
        /// </summary>
        private void insertCustomerDrug(long customerId, IList<string> drugCodes)
        {
            CustomerDrugService service = new CustomerDrugService();
            string latestDate = DateTime.Now.ToString("yyyyMMdd");
            IList<CustomerDrug> drugs = new List<CustomerDrug>();
            foreach(string drugCode in drugCodes)
            {
                CustomerDrug drug = new CustomerDrug();
                drug.CustomerId = customerId;
                drug.DrugCode = drugCode;
                drug.LatestDate = latestDate;
                drugs.Add(drug);
            }
            service.AddRange(drugs);
        }

        /// <summary>
        /// Returns the first row matching customer, hospital code and doctor number, or null when
        /// no row matches.
        /// </summary>
        private DoctorPrescriptDrug findDoctorPrescriptDrug(long customerId, string hospitalCode, string doctorNo)
        {
            Filter<DoctorPrescriptDrug> filter = new Filter<DoctorPrescriptDrug>();
            filter.Add(d => d.CustomerId, customerId);
            filter.Add(d => d.HospitalCode, hospitalCode);
            filter.Add(d => d.DoctorNo, doctorNo);
            List<DoctorPrescriptDrug> prescributedDrugs = new DoctorPrescriptDrugService().Find(filter).ToList();
            if(prescributedDrugs.Count <= 0)
            {
                return null;
            }
            else
            {
                return prescributedDrugs[0];
            }
        }

        /// <summary>
        /// Joins the codes with commas and drops the trailing one; for example [A,B] becomes "A,B,"
        /// and then "A,B". An empty list gives an empty string, which the drug query later reads
        /// back as null. LatestDate becomes today.
        /// </summary>
        private void updateDoctorPrescriptDrug(DoctorPrescriptDrug prescribedDrug, IList<string> drugCodes)
        {
            DoctorPrescriptDrugService service = new DoctorPrescriptDrugService();
            StringBuilder drugCodeList = new StringBuilder();
            foreach(string drugCode in drugCodes)
            {
                drugCodeList.Append(drugCode).Append(",");
            }
            if (drugCodeList.Length > 0)
            {
                drugCodeList.Remove(drugCodeList.Length - 1, 1);
            }
            prescribedDrug.DrugCodes = drugCodeList.ToString();
            prescribedDrug.LatestDate = DateTime.Now.ToString("yyyyMMdd");
            service.Update(prescribedDrug);
        }

        /// <summary>
        /// Builds the same comma-joined string as updateDoctorPrescriptDrug, for a new row keyed by
        /// customer, hospital code and doctor number.
        /// </summary>
        private void insertDoctorPrescriptDrug(long customerId, string hospitalCode, string doctorNo, IList<string> drugCodes)
        {
            DoctorPrescriptDrugService service = new DoctorPrescriptDrugService();
            DoctorPrescriptDrug newDoctorPrescriptDrug = new DoctorPrescriptDrug();
            newDoctorPrescriptDrug.CustomerId = customerId;
            newDoctorPrescriptDrug.HospitalCode = hospitalCode;
            newDoctorPrescriptDrug.DoctorNo = doctorNo;
            StringBuilder drugCodeList = new StringBuilder();
            foreach(string drugCode in drugCodes)
            {
                drugCodeList.Append(drugCode).Append(",");
            }
            if (drugCodeList.Length > 0)
            {
                drugCodeList.Remove(drugCodeList.Length - 1, 1);
            }
            newDoctorPrescriptDrug.DrugCodes = drugCodeList.ToString();
            newDoctorPrescriptDrug.LatestDate = DateTime.Now.ToString("yyyyMMdd");
            service.Add(newDoctorPrescriptDrug);
        }

        /// <summary>
        /// Returns the first row for this hospital code and doctor number, or null. The drug query
        /// and both doctor handlers rely on that null to mean no row.
        /// </summary>
        private DoctorRestrictService findDoctorRestrictServiceByPK(string hospitalCode, string doctorNo)
        {
            Filter<DoctorRestrictService> filter = new Filter<DoctorRestrictService>();
            filter.Add(d => d.HospitalCode, hospitalCode);
            filter.Add(d => d.DoctorNo, doctorNo);
            List<DoctorRestrictService> serviceBlockedDoctors = new DoctorRestrictServiceService().Find(filter).ToList();
            if (serviceBlockedDoctors.Count <= 0)
            {
                return null;
            }
            else
            {
                return serviceBlockedDoctors[0];
            }   
        }

        /// <summary>
        /// Adds a condition only for each name that is neither null nor empty.
        /// </summary>
        private IList<DoctorRestrictService> findDoctorServiceByInfo(string hospitalName, string doctorName)
        {
            Filter<DoctorRestrictService> filter = new Filter<DoctorRestrictService>();

            if(hospitalName != null && !hospitalName.Equals(string.Empty))
            {
                filter.Add(x => x.HospitalName, hospitalName);
            }
            
            if(doctorName != null && !doctorName.Equals(string.Empty))
            {
                filter.Add(x => x.DoctorName, doctorName);
            }
            return new DoctorRestrictServiceService().Find(filter);
        }

        /// <summary>
        /// Only UpdateDate is set here. The caller fills the key fields, the names and the
        /// restrictions.
        /// </summary>
        private void insertDoctorRestrictService(DoctorRestrictService serviceBlockedDoctor)
        {
            DoctorRestrictServiceService service = new DoctorRestrictServiceService();
            serviceBlockedDoctor.UpdateDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            service.Add(serviceBlockedDoctor);
        }

        /// <summary>
        /// Stamps UpdateDate and writes the whole object that was passed in.
        /// </summary>
        private void updateDoctorRestrictService(DoctorRestrictService serviceBlockedDoctor)
        {
            DoctorRestrictServiceService service = new DoctorRestrictServiceService();
            serviceBlockedDoctor.UpdateDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            service.Update(serviceBlockedDoctor);
        }

         /// <summary>
         /// Returns all content rows for one customer id. A null or empty result is reported as
         /// DATA_NOT_FOUND with DataCount 0.
         /// </summary>
         private void handleRequestFindCusotmerContents(ISocketEventHandler handler, InternalMessage reqMsg)
         {
            CustomerContentsQryReqMsg customerContentReqMsg = (CustomerContentsQryReqMsg)reqMsg.MessageBody;
            CustomerContentsQryRspMsg contentRspMsg = new CustomerContentsQryRspMsg();
            InternalMessage responseMasssage = new InternalMessage(reqMsg.MessageHeader);
            IList<CustomerContents> customerContentsList = null;

            try
            {
                customerContentsList = findCustomerContentsByCustomerId(customerContentReqMsg.CustomerId);

                if (customerContentsList != null && customerContentsList.Count > 0)
                {
                    contentRspMsg.DataCount = customerContentsList.Count();
                    // The cast needs the service to have returned a List<CustomerContents>.
                    // Otherwise the exception is reported as ETC_ERROR.
                    contentRspMsg.ContentsList = (List<CustomerContents>)customerContentsList;
                    contentRspMsg.Result = "S";
                    contentRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.SUCCESS);
                    contentRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.SUCCESS);
                }
                else
                {
                    contentRspMsg.Result = "F";
                    contentRspMsg.DataCount = 0;
                    contentRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.DATA_NOT_FOUND);
                    contentRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.DATA_NOT_FOUND);
                    _logger.Debug("[handleRequestFindCusotmerContents] 컨텐츠 제공이력을 찾을 수 없습니다. {0}",
                        customerContentReqMsg.CustomerId);
                }
            }
            catch (System.Exception e)
            {
                contentRspMsg.Result = "F";
                contentRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                contentRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                _logger.Error(e, "[handleRequestFindCusotmerContents] 컨텐츠 제공이력검색 중 에러 발생");
            }

            responseMasssage.MessageBody = contentRspMsg;

            try
            {
                handler.Send(responseMasssage.GetMessageBytes());
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[handleRequestFindCusotmerContents]Message Sending Error");
            }
        }

        /// <summary>
        /// Records a content row keyed by customer id, issue date and content sequence, but only
        /// when no row with that key exists. An existing row is left as it is, including its
        /// category, and the reply is still a success.
        /// </summary>
        private void handleRequestUpdCusotmerContents(ISocketEventHandler handler, InternalMessage reqMsg)
        {
            CustomerContentsUpdReqMsg customerContentUpdReqMsg = (CustomerContentsUpdReqMsg)reqMsg.MessageBody;
            GeneralRspMsg updContentsRspMsg = new GeneralRspMsg();
            InternalMessage responseMasssage = new InternalMessage(reqMsg.MessageHeader);

            try
            {
                CustomerContents newCustomerContents = new CustomerContents();
                newCustomerContents.CustomerId = customerContentUpdReqMsg.CustomerId;
                newCustomerContents.ContentSeq = customerContentUpdReqMsg.ContentSeq;
                newCustomerContents.ContentCategory = customerContentUpdReqMsg.ContentCategory;
                newCustomerContents.IssueDate = customerContentUpdReqMsg.IssueDate;

                if (findCustomerContentsByPk(newCustomerContents) == null)
                {
                    insertCustomerContents(newCustomerContents);
                }
                    
                updContentsRspMsg.Result = "S";
                updContentsRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.SUCCESS);
                updContentsRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.SUCCESS);
            }
            catch(System.Exception e)
            {
                updContentsRspMsg.Result = "F";
                updContentsRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                updContentsRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                _logger.Error(e, "[handleRequestUpdCusotmerContents] 컨텐츠 제공이력 저장 중 에러 발생");
            }

            responseMasssage.MessageBody = updContentsRspMsg;

            try
            {
                handler.Send(responseMasssage.GetMessageBytes());
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[handleRequestUpdCusotmerContents]Message Sending Error");
            }
        }

        /// <summary>
        /// Deletes by customer id, issue date and content sequence. A result above zero is a
        /// success, and zero is DATA_NOT_FOUND.
        /// </summary>
        private void handleRequestDelCusotmerContents(ISocketEventHandler handler, InternalMessage reqMsg)
        {
            CustomerContentsDelReqMsg customerContentsDelReqMsg = (CustomerContentsDelReqMsg)reqMsg.MessageBody;
            GeneralRspMsg delContentsRspMsg = new GeneralRspMsg();
            InternalMessage responseMasssage = new InternalMessage(reqMsg.MessageHeader);

            try
            {
                // Only the three key fields are set, because deleteCustomerContents filters on
                // exactly those fields.
                CustomerContents deleteCustomerContents = new CustomerContents();
                deleteCustomerContents.CustomerId = customerContentsDelReqMsg.CustomerId;
                deleteCustomerContents.ContentSeq = customerContentsDelReqMsg.ContentSeq;
                deleteCustomerContents.IssueDate = customerContentsDelReqMsg.IssueDate;

                if(this.deleteCustomerContents(deleteCustomerContents) > 0)
                {
                    delContentsRspMsg.Result = "S";
                    delContentsRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.SUCCESS);
                    delContentsRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.SUCCESS);
                }
                else
                {
                    delContentsRspMsg.Result = "F";
                    delContentsRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.DATA_NOT_FOUND);
                    delContentsRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.DATA_NOT_FOUND);
                    _logger.Debug("[handleRequestFindCusotmerContents] 컨텐츠 제공이력을 찾을 수 없습니다. {0} {1} {2}",
                        customerContentsDelReqMsg.CustomerId, customerContentsDelReqMsg.ContentSeq, customerContentsDelReqMsg.IssueDate);
                }
            }
            catch(System.Exception e)
            {
                delContentsRspMsg.Result = "F";
                delContentsRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                delContentsRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                _logger.Error(e, "[handleRequestDelCusotmerContents] 컨텐츠 제공이력 삭제 중 에러 발생");
            }

            responseMasssage.MessageBody = delContentsRspMsg;

            try
            {
                handler.Send(responseMasssage.GetMessageBytes());
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[handleRequestDelCusotmerContents]Message Sending Error");
            }
        }

        /// <summary>
        /// Looks up by the same three-field key that the delete uses, and returns the first match
        /// or null.
        /// </summary>
        private CustomerContents findCustomerContentsByPk(CustomerContents customerContents)
        {
            Filter<CustomerContents> filter = new Filter<CustomerContents>();
            filter.Add(d => d.CustomerId, customerContents.CustomerId);
            filter.Add(d => d.IssueDate, customerContents.IssueDate);
            filter.Add(d => d.ContentSeq, customerContents.ContentSeq);
            List<CustomerContents> contentsList = new CustomerContentsService().Find(filter).ToList();
            if(contentsList.Count <= 0)
            {
                return null;
            }
            else
            {
                return contentsList[0];
            }
        }

        /// <summary>
        /// Returns all content rows for the customer with no further filter. Used both by the
        /// contents query and to fill CustomerContentsList in the drug query.
        /// </summary>
        private IList<CustomerContents> findCustomerContentsByCustomerId(long customerId)
        {
            Filter<CustomerContents> filter = new Filter<CustomerContents>();
            filter.Add(d => d.CustomerId, customerId);
            return new CustomerContentsService().Find(filter);
        }
        
        private void insertCustomerContents(CustomerContents customerContents)
        {
            new CustomerContentsService().Add(customerContents);
        }

        private void updateCustomerContents(CustomerContents contents)
        {
            new CustomerContentsService().Update(contents);
        }

        /// <summary>
        /// Returns the value from Delete for the three-field key. The delete handler treats any
        /// value above zero as success.
        /// </summary>
        private int deleteCustomerContents(CustomerContents customerContents)
        {
            CustomerContentsService service = new CustomerContentsService();
            Filter<CustomerContents> filter = new Filter<CustomerContents>();
            filter.Add(d => d.CustomerId, customerContents.CustomerId);
            filter.Add(d => d.IssueDate, customerContents.IssueDate);
            filter.Add(d => d.ContentSeq, customerContents.ContentSeq);
            return service.Delete(filter);
        }

        /// <summary>
        /// Lists pharmacists. A null or empty Name returns every pharmacist; any other value is
        /// passed to a name filter. Results use the "CNTN" code group, like the contents handlers.
        /// </summary>
        private void handleRequestFindPharmacist(ISocketEventHandler handler, InternalMessage reqMsg)
        {
            PharmacistDataQryReqMsg pharmacistReqMsg = (PharmacistDataQryReqMsg)reqMsg.MessageBody;
            PharmacistDataQryRspMsg pharmacistRspMsg = new PharmacistDataQryRspMsg();
            InternalMessage responseMsg = new InternalMessage(reqMsg.MessageHeader);
            IList<Pharmacist> pharmacists = null;

            try
            {
                // IsNullOrEmpty treats null and the empty string alike, in one test.
                if(string.IsNullOrEmpty(pharmacistReqMsg.Name))
                {
                    pharmacists = findAllPharmacists();
                }
                else
                {
                    pharmacists = findPharmacistByName(pharmacistReqMsg.Name);
                }

                if(pharmacists != null && pharmacists.Count > 0)
                {
                    pharmacistRspMsg.DataCount = pharmacists.Count();
                    // The cast needs the service to have returned a List<Pharmacist>. Otherwise
                    // the exception is reported as ETC_ERROR.
                    pharmacistRspMsg.PharmacistList = (List<Pharmacist>)pharmacists;
                    pharmacistRspMsg.Result = "S";
                    pharmacistRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.SUCCESS);
                    pharmacistRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.SUCCESS);
                }
                else
                {
                    pharmacistRspMsg.Result = "F";
                    pharmacistRspMsg.DataCount = 0;
                    pharmacistRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.DATA_NOT_FOUND);
                    pharmacistRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.DATA_NOT_FOUND);
                    _logger.Debug("[handleRequestFindPharmacist] 약사를 찾을 수 없습니다. {0}",
                        pharmacistReqMsg.Name);
                }
            }
            catch (System.Exception e)
            {
                pharmacistRspMsg.Result = "F";
                pharmacistRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                pharmacistRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                _logger.Error(e, "[handleRequestFindPharmacist] 약사 검색 중 에러 발생");
            }

            responseMsg.MessageBody = pharmacistRspMsg;

            try
            {
                handler.Send(responseMsg.GetMessageBytes());
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[handleRequestFindPharmacist]Message Sending Error");
            }
        }

        /// <summary>
        /// Handles three cases. A nonzero PharmacistId updates only that row's alias. Otherwise, if
        /// checkExistsAndInsert is set, a row for Name is inserted without an alias, but only when
        /// no row has that name. Otherwise a row is inserted with name and alias and no duplicate
        /// check. Every path that does not throw reports success, including the one that writes
        /// nothing.
        /// </summary>
        private void handleRequestUpdPharmacist(ISocketEventHandler handler, InternalMessage reqMsg)
        {
            PharmacistDataUpdReqMsg pharmacistUpdReqMsg = (PharmacistDataUpdReqMsg)reqMsg.MessageBody;
            GeneralRspMsg pharmacistUpdRspMsg = new GeneralRspMsg();
            InternalMessage responseMsg = new InternalMessage(reqMsg.MessageHeader);

            try
            {
                //PharmacistId를 가지고 옴 -> update
                if(pharmacistUpdReqMsg.PharmacistId != 0)
                {
                    // If this returns null, the next line throws NullReferenceException, which the
                    // catch block reports as ETC_ERROR.
                    Pharmacist pharmacist = findPharmacistById(pharmacistUpdReqMsg.PharmacistId);
                    pharmacist.AliasName = pharmacistUpdReqMsg.AliasName;
                    updatePharmacist(pharmacist);
                }
                else if (pharmacistUpdReqMsg.checkExistsAndInsert)
                {
                    //PharmacistId가 없고 같은 이름이 없으면 -> insert
                    //PharmacistId가 없고 같은 이름이 있으면 -> do not anything
                    IList<Pharmacist> pharmacists = findPharmacistByName(pharmacistUpdReqMsg.Name);
                    // Any existing row with that name, with or without an alias, stops the insert.
                    if(pharmacists == null || pharmacists.Count == 0)
                    {
                        insertPharmacist(pharmacistUpdReqMsg.Name, null);
                    }
                }
                else
                {
                    // No name check is made on this path, so repeated requests add repeated rows.
                    insertPharmacist(pharmacistUpdReqMsg.Name, pharmacistUpdReqMsg.AliasName);
                }

                pharmacistUpdRspMsg.Result = "S";
                pharmacistUpdRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.SUCCESS);
                pharmacistUpdRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.SUCCESS);
            }
            catch (System.Exception e)
            {
                pharmacistUpdRspMsg.Result = "F";
                pharmacistUpdRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                pharmacistUpdRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                _logger.Error(e, "[handleRequestUpdPharmacist] 약사 정보 저장 중 에러 발생");
            }

            responseMsg.MessageBody = pharmacistUpdRspMsg;
            try
            {
                handler.Send(responseMsg.GetMessageBytes());
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[handleRequestUpdPharmacist]Message Sending Error");
            }

        }

        /// <summary>
        /// Deletes by PharmacistId. A result above zero is a success; otherwise the reply is
        /// DATA_NOT_FOUND.
        /// </summary>
        private void handleRequestDelPharmacist(ISocketEventHandler handler, InternalMessage reqMsg)
        {
            PharmacistDataDelReqMsg pharmacistDelReqMsg = (PharmacistDataDelReqMsg)reqMsg.MessageBody;
            GeneralRspMsg pharmacistDelRspMsg = new GeneralRspMsg();
            InternalMessage responseMsg = new InternalMessage(reqMsg.MessageHeader);

            try
            {
                if(deletePharmacist(pharmacistDelReqMsg.PharmacistId) > 0)
                {
                    pharmacistDelRspMsg.Result = "S";
                    pharmacistDelRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.SUCCESS);
                    pharmacistDelRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.SUCCESS);
                }
                else
                {
                    pharmacistDelRspMsg.Result = "F";
                    pharmacistDelRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.DATA_NOT_FOUND);
                    pharmacistDelRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.DATA_NOT_FOUND);
                    _logger.Debug("[handleRequestDelPharmacist] 약사정보를 찾을 수 없습니다. {0}",
                        pharmacistDelReqMsg.PharmacistId);
                }
            }
            catch(System.Exception e)
            {
                pharmacistDelRspMsg.Result = "F";
                pharmacistDelRspMsg.ResultCode = InternalMessageResultCodeTable.GetResultCode("CNTN", InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                pharmacistDelRspMsg.ResultDesc = InternalMessageResultCodeTable.GetResultCodeDesc(InternalMessageResultCodeTable.ResultCode.ETC_ERROR);
                _logger.Error(e, "[handleRequestDelPharmacist] 약사정보 삭제 중 에러 발생");
            }

            responseMsg.MessageBody = pharmacistDelRspMsg;
            try
            {
                handler.Send(responseMsg.GetMessageBytes());
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[handleRequestUpdCusotmerContents]Message Sending Error");
            }
        }

        /// <summary>
        /// Returns every pharmacist row, with no filter.
        /// </summary>
        private IList<Pharmacist> findAllPharmacists()
        {
            return new PharmacistService().GetAll();
        }

        private Pharmacist findPharmacistById(long pharmacistId)
        {
            return new PharmacistService().GetById(pharmacistId);
        }

        private IList<Pharmacist> findPharmacistByName(string name)
        {
            Filter<Pharmacist> filter = new Filter<Pharmacist>();
            filter.Add(d => d.Name, name);
            // ToList makes the result a List<Pharmacist>, which the cast in
            // handleRequestFindPharmacist needs.
            return new PharmacistService().Find(filter).ToList();
        }

        /// <summary>
        /// Sets both CreateDate and LatestDate to today's eight-digit local date, then copies the
        /// id returned by Add onto the object it returns. aliasName may be null, as in the
        /// check-and-insert path.
        /// </summary>
        private Pharmacist insertPharmacist(string name, string aliasName)
        {
            Pharmacist pharmacist = new Pharmacist();
            pharmacist.Name = name;
            pharmacist.AliasName = aliasName;
            pharmacist.CreateDate = DateTime.Now.ToString("yyyyMMdd");
            pharmacist.LatestDate = DateTime.Now.ToString("yyyyMMdd");
            long pharmacistId = new PharmacistService().Add(pharmacist);
            pharmacist.PharmacistId = pharmacistId;
            return pharmacist;
        }

        /// <summary>
        /// Writes the object as given. Unlike insertPharmacist, it refreshes no date.
        /// </summary>
        private Pharmacist updatePharmacist(Pharmacist pharmacist)
        {
            new PharmacistService().Update(pharmacist);
            return pharmacist;
        }

        /// <summary>
        /// Deletes the rows matching the id and returns the service's result to the caller, which
        /// compares it with zero.
        /// </summary>
        private int deletePharmacist(long pharmacistId)
        {
            PharmacistService service = new PharmacistService();
            Filter<Pharmacist> filter = new Filter<Pharmacist>();
            filter.Add(d => d.PharmacistId, pharmacistId);
            return service.Delete(filter);
        }
    }
}
