/*
 * Sends synchronous requests to a data server over TCP and turns the replies into model objects
 * and response messages. Each public query or update builds a request body, wraps it in an
 * InternalMessage with a request code, and passes it to the one-argument sendMessage. That method
 * reads the main data PC address from HNConfigManager and hands off to the two-argument overload,
 * which opens a fresh TcpConnector for every call. A null reply means no message was assembled,
 * and the public methods then return null, while network and configuration exceptions reach the
 * caller. The ping methods instead call the two-argument overload directly, so they can target the
 * sub PC, and they turn any exception into false.
 */
using Evdevio.Config;
using Evdevio.Data.Model;
using Evdevio.Data.Worker;
using Evdevio.Generic.Service;
using Evdevio.Global;
using Evdevio.Message.Handler;
using Evdevio.Message.Internal;
using Evdevio.Net;
using Evdevio.Net.Handler;
using Evdevio.Net.Tcp;
using slf4net;
using System;
using System.Collections.Generic;

namespace Evdevio.Data {

    /// <summary>
    /// 데이터 조회 및 갱신을 위한 동기용 Client 입니다.
    /// DRADAREL.PBSvc.DataServer 프로그램에 연결하여, 데이터 서비스를 요청합니다.
    /// </summary>
    public class DataClient {

        /// <summary>
        /// Shared by all instances; the ping and send paths log errors here before returning false
        /// or rethrowing.
        /// </summary>
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(DataClient));

        /// <summary>
        /// 최종 메시지 전송 결과 여부
        /// </summary>
        public bool IsTransactionSuccess { get; set; }

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public DataClient() {
        }

        /// <summary>
        /// 메인 데이터 PC에 프로브(Probe) 메시지로 전송
        /// </summary>
        /// <returns></returns>
        public bool SendPingToMainPC() {
            // A missing main PC entry or an empty address returns false without opening any
            // connection.
            if (HNConfigManager.Instance.GetServiceSetting().MainDataPc == null || string.IsNullOrEmpty(HNConfigManager.Instance.GetServiceSetting().MainDataPc.PcIpAddress)) {
                return false;
            }

            _logger.Debug("Send Ping to MAIN DATA PC {0}", HNConfigManager.Instance.GetServiceSetting().MainDataPc.PcIpAddress);

            // Delegates to SendPing, whose result is true only when a reply message was assembled.
            return SendPing(HNConfigManager.Instance.GetServiceSetting().MainDataPc.PcIpAddress);
        }

        /// <summary>
        /// 보조 데이터 PC에 프로브(Probe) 메시지로 전송
        /// </summary>
        /// <returns></returns>
        public bool SendPingToSubPC() {
            // Same guard as the main PC ping, applied to the sub PC entry; a missing entry or an
            // empty address yields false.
            if (HNConfigManager.Instance.GetServiceSetting().SubDataPc == null || string.IsNullOrEmpty(HNConfigManager.Instance.GetServiceSetting().SubDataPc.PcIpAddress)) {
                return false;
            }

            _logger.Debug("Send Ping to SUB DATA PC {0}", HNConfigManager.Instance.GetServiceSetting().SubDataPc.PcIpAddress);

            // Goes through SendPing because the one-argument sendMessage always targets the main
            // PC.
            return SendPing(HNConfigManager.Instance.GetServiceSetting().SubDataPc.PcIpAddress);
        }

        /// <summary>
        /// DATA PC에 PING 메시지를 전송하여 DATA PC가 동작하고 있는지 확인합니다.
        /// </summary>
        /// <param name="targetIpAddress">DATA PC의 IP 주소</param>
        /// <returns></returns>
        private bool SendPing(string targetIpAddress) {
            // Unlike the query methods, any exception from sending or receiving is logged here and
            // turned into false, so a ping does not throw.
            try {

                // The ping request carries only its request code and no body.
                InternalMessage reqMessage = new InternalMessage("QRY-SYS-PNG");

                // Calls the address-taking overload directly, so the target can be either data PC.
                InternalMessage rspMessage = this.sendMessage(targetIpAddress, reqMessage);

                // A null reply means the assembler never completed a message, which counts as a
                // failed ping.
                if (rspMessage == null) {
                    return false;
                }

            } catch (System.Exception ex) {
                _logger.Error(ex, "[SendPing] {0} 데이터 서버에 Ping 메시지 전송 중 에러 발생.", targetIpAddress);

                return false;
            }

            return true;
        }

        /// <summary>
        /// 처방약을 일괄 체크하여 고객 주의사항 검색
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="doctor"></param>
        /// <param name="prescriptionDrugList"></param>
        /// <returns></returns>
        public CustomerServiceData GetCustomerServiceData(Entity.Customer customer, Entity.Doctor doctor, List<Args.PrescriptionDrug> prescriptionDrugList) {

            // Stays null unless a reply arrives, so callers must treat null as no data.
            CustomerServiceData customerServiceData = null;

            CustomerDrugQryReqMsg msg = new CustomerDrugQryReqMsg();

            // Customer and doctor are dereferenced without checks, so a null for either throws
            // NullReferenceException before anything is sent.
            msg.customerName = customer.Name;
            msg.birthDate = customer.BirthDate;
            msg.genderCode = customer.GenderCode;
            msg.doctorLicenseNo = doctor.DoctorLicenseNo;
            msg.hospitalOrgNo = doctor.HospitalOrgCode;

            List<string> drugCodeList = new List<string>();

            // Only non-empty drug codes are forwarded: for codes "A", "", null and "B" the request
            // carries ["A", "B"]. A null prescriptionDrugList throws at the foreach.
            foreach (Args.PrescriptionDrug drug in prescriptionDrugList) {
                if (!string.IsNullOrEmpty(drug.drugCode)) {
                    drugCodeList.Add(drug.drugCode);
                }
            }

            msg.drugCodeList = drugCodeList;

            InternalMessage reqMessage = new InternalMessage("QRY-CUS-DRG");

            reqMessage.MessageBody = msg;

            // Goes to the main data PC; connection and configuration errors propagate as
            // exceptions rather than as a null result.
            InternalMessage rspMessage = this.sendMessage(reqMessage);

            if (rspMessage != null) {

                // The body is cast directly, so a reply with any other body type throws
                // InvalidCastException.
                customerServiceData = ((CustomerDrugQryRspMsg)rspMessage.MessageBody).CustomerServiceData;
            }

            return customerServiceData;
        }

        /// <summary>
        /// 고객ID로 고객 정보를 검색합니다.
        /// </summary>
        /// <param name="customerId">고객ID</param>
        /// <returns></returns>
        public Customer FindCustomerById(long customerId) {

            InternalMessage reqMessage = new InternalMessage("QRY-CUS-DAT");

            CustomerDataQryReqMsg msg = new CustomerDataQryReqMsg();

            // Selects the ID query condition; only CustomerId is filled, and the name, birth date
            // and gender fields stay unset.
            msg.QryCondition = "ID";
            msg.CustomerId = customerId;

            reqMessage.MessageBody = msg;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            Customer customer = null;

            if (rspMessage != null) {

                CustomerDataQryRspMsg rspMsg = (CustomerDataQryRspMsg)rspMessage.MessageBody;

                // Only the first customer of the list is returned; a null or empty list gives
                // null, just like a missing reply.
                if (rspMsg.CustomerList != null && rspMsg.CustomerList.Count > 0) {
                    customer = rspMsg.CustomerList[0];
                }
            }

            return customer;
        }

        /// <summary>
        /// 고객 정보로 고객을 검색합니다.
        /// </summary>
        /// <param name="customerName">고객 성명</param>
        /// <param name="birthDate">고객 생년월일</param>
        /// <param name="genderCode">고객 성별코드</param>
        /// <returns></returns>
        public List<Customer> FindCustomerByInfo(string customerName, string birthDate, string genderCode) {

            InternalMessage reqMessage = new InternalMessage("QRY-CUS-DAT");

            CustomerDataQryReqMsg msg = new CustomerDataQryReqMsg();

            // Same request code as FindCustomerById, but with the INFO condition and the three
            // identifying fields instead of an ID.
            msg.QryCondition = "INFO";
            msg.Name = customerName;
            msg.BirthDate = birthDate;
            msg.GenderCode = genderCode;

            reqMessage.MessageBody = msg;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            if (rspMessage != null) {

                // The list is returned as received, so callers may get null, an empty list or
                // several matches.
                return ((CustomerDataQryRspMsg)rspMessage.MessageBody).CustomerList;
            }

            return null;

        }

        /// <summary>
        /// 고객 신규 등록 또는 변경.
        /// 고객ID가 0이면 신규 등록이며 DB 처리 후 새로 생성된 고객ID를 리턴합니다.
        /// 고객ID가 0보다 커야하며 해당 고객 데이터가 있으면 정보 변경, 없으면 신규 등록 처리됩니다.
        /// </summary>
        /// <param name="customer"></param>
        /// <returns></returns>
        public GeneralRspMsg UpdateCustomerServiceData(Customer customer) {

            InternalMessage reqMessage = new InternalMessage("UPD-CUS-DAT");

            CustomerDataUpdReqMsg msg = new CustomerDataUpdReqMsg();

            // Only the ID, name, birth date, gender, memo and restriction fields are copied; the
            // visit dates, UpdateDate and the Resv columns are not sent.
            msg.CustomerId = customer.CustomerId;
            msg.Name = customer.Name;
            msg.BirthDate = customer.BirthDate;
            msg.GenderCode = customer.GenderCode;
            msg.Memo = customer.Memo;
            // The entity's RestrictServices travels in the request's LimitedServices field.
            msg.LimitedServices = customer.RestrictServices;

            reqMessage.MessageBody = msg;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            if (rspMessage != null) {

                // Returns the server's general response as is; the result is null only when no
                // reply was assembled.
                return (GeneralRspMsg)rspMessage.MessageBody;
            }

            return null;
        }

        /// <summary>
        /// PK로 의료기관 서비스 정보 조회
        /// </summary>
        /// <param name="hospitalOrgCode">요양기관기호</param>
        /// <param name="doctorNo">요양개설신고번호</param>
        /// <returns></returns>
        public DoctorRestrictService FindDoctorServiceByPKs(string hospitalOrgCode, string doctorNo) {

            InternalMessage reqMessage = new InternalMessage("QRY-DOC-DAT");

            DoctorDataQryReqMsg msg = new DoctorDataQryReqMsg();

            // The PK condition pairs the hospital code with DoctorNo, the two key columns of
            // DoctorRestrictService.
            msg.QryCondition = "PK";
            msg.HospitalOrgCode = hospitalOrgCode;
            msg.DoctorNo = doctorNo;

            reqMessage.MessageBody = msg;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            if (rspMessage != null) {

                DoctorDataQryRspMsg rspMsg = (DoctorDataQryRspMsg)rspMessage.MessageBody;

                DoctorRestrictService doctorService = null;

                // Only the first match is returned; a null or empty list yields null, the same as
                // no reply.
                if (rspMsg.DoctorServiceList != null && rspMsg.DoctorServiceList.Count > 0) {
                    doctorService = rspMsg.DoctorServiceList[0];
                }

                return doctorService;

            }

            return null;
        }

        /// <summary>
        /// Requests every doctor service row using the ALL condition, with no other request fields
        /// set.
        /// </summary>
        public List<DoctorRestrictService> FindAllDoctorService() {

            InternalMessage reqMessage = new InternalMessage("QRY-DOC-DAT");

            DoctorDataQryReqMsg msg = new DoctorDataQryReqMsg();

            msg.QryCondition = "ALL";

            reqMessage.MessageBody = msg;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            if (rspMessage == null) {
                return null;
            }

            DoctorDataQryRspMsg rspMsg = (DoctorDataQryRspMsg)rspMessage.MessageBody;

            // An empty list is turned into null here, so callers see null both for no rows and for
            // no reply; FindDoctorServiceByInfo returns its list unchanged instead.
            if (rspMsg.DoctorServiceList != null && rspMsg.DoctorServiceList.Count > 0) {
                return rspMsg.DoctorServiceList;
            }

            return null;
        }

        /// <summary>
        /// 의료진 명과 의료기관명(일부)으로 의료진 서비스 정보 조회
        /// </summary>
        /// <param name="doctorName">의료진 명</param>
        /// <param name="hospitalName">병원명(일부)</param>
        /// <returns>의료진 서비스 리스트</returns>
        public List<DoctorRestrictService> FindDoctorServiceByInfo(string doctorName, string hospitalName) {

            InternalMessage reqMessage = new InternalMessage("QRY-DOC-DAT");

            DoctorDataQryReqMsg msg = new DoctorDataQryReqMsg();

            // The INFO condition sends the doctor name and the partial hospital name; no key
            // fields are set.
            msg.QryCondition = "INFO";
            msg.DoctorName = doctorName;
            msg.HospitalName = hospitalName;

            reqMessage.MessageBody = msg;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            if (rspMessage == null) {
                return null;
            }

            DoctorDataQryRspMsg rspMsg = (DoctorDataQryRspMsg)rspMessage.MessageBody;

            // Returned as received, possibly null or empty.
            return rspMsg.DoctorServiceList;
        }

        /// <summary>
        /// 의료진 서비스 신규 등록 또는 변경.
        /// </summary>
        /// <param name="doctorService">의료진 서비스 엔티티 객체</param>
        /// <returns></returns>
        public GeneralRspMsg UpdateDoctorServiceData(DoctorRestrictService doctorService) {

            InternalMessage reqMessage = new InternalMessage("UPD-DOC-DAT");

            DoctorDataUpdReqMsg msg = new DoctorDataUpdReqMsg();

            // Every entity field except UpdateDate is copied; the hospital code and DoctorNo are
            // the key pair of the row.
            msg.HospitalCode = doctorService.HospitalCode;
            msg.DoctorNo = doctorService.DoctorNo;
            msg.HospitalName = doctorService.HospitalName;
            msg.ClinicName = doctorService.ClinicName;
            msg.DoctorName = doctorService.DoctorName;
            msg.RestrictServices = doctorService.RestrictServices;

            reqMessage.MessageBody = msg;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            // Null means no reply; otherwise the body is cast to GeneralRspMsg without a type
            // check.
            return rspMessage == null ? null : (GeneralRspMsg)rspMessage.MessageBody;
        }

        /// <summary>
        /// 고객ID로 건강컨텐츠 출력내역 리스트를 조회합니다.
        /// </summary>
        /// <param name="customerId">고객ID</param>
        /// <returns>건강컨텐츠 출력내역 리스트</returns>
        public List<CustomerContents> FindCustomerContentsList(long customerId) {
            InternalMessage reqMessage = new InternalMessage("QRY-CUS-CNTN");

            CustomerContentsQryReqMsg msg = new CustomerContentsQryReqMsg();

            msg.CustomerId = customerId;

            reqMessage.MessageBody = msg;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            if (rspMessage == null) {
                return null;
            }

            CustomerContentsQryRspMsg rspMsg = (CustomerContentsQryRspMsg)rspMessage.MessageBody;

            // ContentsList is passed through unchanged and may be null or empty.
            return rspMsg.ContentsList;
        }

        /// <summary>
        /// 고객ID로 건강컨텐츠 정보를 갱신합니다.
        /// </summary>
        /// <param name="customerId">고객ID</param>
        /// <param name="issueDate">발행일자</param>
        /// <param name="contentSeq">컨텐츠일련번호</param>
        /// <param name="contentCategory">컨텐츠분류</param>
        /// <returns></returns>
        public GeneralRspMsg UpdateCustomerContents(long customerId, string issueDate, long contentSeq, string contentCategory) {
            InternalMessage reqMessage = new InternalMessage("UPD-CUS-CNTN");

            CustomerContentsUpdReqMsg msg = new CustomerContentsUpdReqMsg();

            msg.CustomerId = customerId;
            // Customer ID, issue date and sequence together match the three-column key of
            // CustomerContents; the category is the only non-key value sent.
            msg.IssueDate = issueDate;
            msg.ContentSeq = contentSeq;
            msg.ContentCategory = contentCategory;

            reqMessage.MessageBody = msg;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            return rspMessage == null ? null : (GeneralRspMsg)rspMessage.MessageBody;
        }

        /// <summary>
        /// PK로 건강컨텐츠를 삭제합니다.
        /// </summary>
        /// <param name="customerId">고객ID</param>
        /// <param name="issueDate">발행일자</param>
        /// <param name="contentSeq">컨텐츠일련번호</param>
        /// <returns></returns>
        public GeneralRspMsg DeleteCustomerContents(long customerId, string issueDate, long contentSeq) {
            InternalMessage reqMessage = new InternalMessage("DEL-CUS-CNTN");

            CustomerContentsDelReqMsg msg = new CustomerContentsDelReqMsg();

            // Exactly the three key columns of CustomerContents are sent, so the request names a
            // single key.
            msg.CustomerId = customerId;
            msg.IssueDate = issueDate;
            msg.ContentSeq = contentSeq;

            reqMessage.MessageBody = msg;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            return rspMessage == null ? null : (GeneralRspMsg) rspMessage.MessageBody;
        }

        /// <summary>
        /// 약사 이름과 DB에 같은 이름이 있는지 체크해서 없으면 신규 DB를 INSERT하는 기능
        /// </summary>
        /// <returns></returns>
        public GeneralRspMsg CheckExistsAndInsertPharmacist(string pharmacistName) {
            // Shares its request code with UpdatePharmacistInfo; the two differ by the
            // checkExistsAndInsert flag set here and by the absence of an ID.
            InternalMessage reqMessage = new InternalMessage("UPD-PMC-DAT");

            PharmacistDataUpdReqMsg msg = new PharmacistDataUpdReqMsg();

            msg.Name = pharmacistName;
            msg.checkExistsAndInsert = true;

            reqMessage.MessageBody = msg;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            return rspMessage == null ? null : (GeneralRspMsg) rspMessage.MessageBody;
        }

        /// <summary>
        /// 약사 정보 전체 리스트를 조회합니다.
        /// </summary>
        /// <returns>약사 리스트</returns>
        public List<Pharmacist> FindAllPharmacistList() {
            InternalMessage reqMessage = new InternalMessage("QRY-PMC-DAT");

            // The body is sent with no fields set; FindPharmacistsByName sends the same request
            // type with Name filled.
            PharmacistDataQryReqMsg msg = new PharmacistDataQryReqMsg();

            reqMessage.MessageBody = msg;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            if (rspMessage == null) {
                return null;
            }

            PharmacistDataQryRspMsg rspMsg = (PharmacistDataQryRspMsg) rspMessage.MessageBody;

            // The list is passed through as received and may be null or empty.
            return rspMsg.PharmacistList;
        }

        /// <summary>
        /// 약사 명(일부)으로 검색합니다.
        /// </summary>
        /// <param name="name">약사명(일부)</param>
        /// <returns>약사 리스트</returns>
        public List<Pharmacist> FindPharmacistsByName(string name) {
            InternalMessage reqMessage = new InternalMessage("QRY-PMC-DAT");

            PharmacistDataQryReqMsg msg = new PharmacistDataQryReqMsg();

            reqMessage.MessageBody = msg;

            msg.Name = name;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            if (rspMessage == null) {
                return null;
            }

            PharmacistDataQryRspMsg rspMsg = (PharmacistDataQryRspMsg) rspMessage.MessageBody;

            return rspMsg.PharmacistList;
        }

        /// <summary>
        /// 약사 정보(이름, 약칭)를 수정합니다.
        /// </summary>
        /// <param name="pharmacist">Pharmacist 엔티티</param>
        /// <returns></returns>
        public GeneralRspMsg UpdatePharmacistInfo(Pharmacist pharmacist) {
            InternalMessage reqMessage = new InternalMessage("UPD-PMC-DAT");

            PharmacistDataUpdReqMsg msg = new PharmacistDataUpdReqMsg();

            // The ID selects the row; only Name and AliasName are sent as values, and
            // checkExistsAndInsert keeps its default.
            msg.PharmacistId = pharmacist.PharmacistId;
            msg.Name = pharmacist.Name;
            msg.AliasName = pharmacist.AliasName;

            reqMessage.MessageBody = msg;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            return rspMessage == null ? null : (GeneralRspMsg)rspMessage.MessageBody;
        }

        /// <summary>
        /// 약사 정보를 삭제합니다.
        /// </summary>
        /// <param name="pharmacist">삭제할 약사 엔티티</param>
        /// <returns></returns>
        public GeneralRspMsg DeletePharmacistInfo(Pharmacist pharmacist) {
            InternalMessage reqMessage = new InternalMessage("DEL-PMC-DAT");

            PharmacistDataDelReqMsg msg = new PharmacistDataDelReqMsg();

            // Only the ID is sent; the entity's other fields play no part in the delete.
            msg.PharmacistId = pharmacist.PharmacistId;

            reqMessage.MessageBody = msg;

            InternalMessage rspMessage = this.sendMessage(reqMessage);

            return rspMessage == null ? null : (GeneralRspMsg)rspMessage.MessageBody;
        }


        /// <summary>
        /// DATA PC에 요청 서비스를 보내고 응답결과를 리턴합니다.
        /// </summary>
        /// <param name="reqInterMsg">요청 전문 객체</param>
        /// <returns></returns>
        private InternalMessage sendMessage(InternalMessage reqInterMsg) {

            // Every public data method except the pings comes through here, so a missing or empty
            // main PC address throws SettingsPropertyNotFoundException instead of returning null.
            if (HNConfigManager.Instance.GetServiceSetting().MainDataPc == null || string.IsNullOrEmpty(HNConfigManager.Instance.GetServiceSetting().MainDataPc.PcIpAddress)) {
                throw new System.Configuration.SettingsPropertyNotFoundException("설정파일에서 데이터 보관 PC 주소를 찾을 수 없습니다.");
            }

            InternalMessage rspInterMsg = null;

            // Requests always go to the main data PC; the sub PC is reached only by
            // SendPingToSubPC.
            String dataPcIpAddress = HNConfigManager.Instance.GetServiceSetting().MainDataPc.PcIpAddress;

            try {

                // Overload resolution picks the (string, InternalMessage) version, so this is not
                // a recursive call.
                rspInterMsg = this.sendMessage(dataPcIpAddress, reqInterMsg);

            } catch (System.Exception ex) {
                // The error is logged with the target address and then rethrown, so the caller
                // sees the exception rather than a null result.
                _logger.Error(ex, "[sendMessage] {0} 데이터 PC에 서비스 요청 중 에러 발생", dataPcIpAddress);

                throw ex;
            }

            return rspInterMsg;
        }


        /// <summary>
        /// Performs one request-reply exchange on a new connection, which the using block disposes
        /// at the end whether or not the exchange succeeds.
        /// </summary>
        private InternalMessage sendMessage(string targetIpAddress, InternalMessage reqInterMsg) {
            InternalMessage rspInterMsg = null;

            using(TcpConnector tcpConnector = new TcpConnector()) {
                // Connects to the given address on the data server port taken from GlobalProperty.
                tcpConnector.ConnectAsync(targetIpAddress, GlobalProperty.DataServerPort);
                // Both timeouts are set to 1000 before any bytes are sent, so they apply to the
                // send and the receive that follow.
                tcpConnector.Handle.ReceiveTimeout = 1000;
                tcpConnector.Handle.SendTimeout    = 1000;

                // The request is serialized with GetMessageBytes and passed to a single Send call.
                tcpConnector.Send(reqInterMsg.GetMessageBytes());

                // A new assembler for each call collects the incoming bytes until a whole
                // InternalMessage has been read.
                InternalMessageAssembler messageAssembler = new InternalMessageAssembler();

                tcpConnector.RecvWithAssembler(messageAssembler);

                if (messageAssembler.ReadCompleted) // 서버가 죽어있을 경우 응답 메시지가 없을 수 있음
                    rspInterMsg = (InternalMessage)messageAssembler.GetMessage();

                // Set to true once the receive step returns without an exception, even when no
                // reply was assembled; nothing in this class sets it to false.
                this.IsTransactionSuccess = true;
            }

            // Null when ReadCompleted was false, and the public methods pass that on as a null
            // result.
            return rspInterMsg;
        }


    }
}
