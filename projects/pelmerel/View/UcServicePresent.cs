/*
 * A Windows Forms user control that lists service-result records for one chosen day in a grid and
 * lets the operator act on the selected row. Records arrive in two ways.
 * loadingServiceRecordFromStore refills the grid from the store for a yyMMdd day key, both at
 * construction and whenever the day combo box changes. Live result notifications go through
 * InternalMessageHandle to SafeDataGridSetRecord, which builds a record, shows it only while
 * "today" is selected and then stores it. Buttons and F3–F7 open dialogs for the selected row, and
 * HoulyScheduledEventHandle rebuilds the day list and clears the grid once the calendar date
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdevio.Common;
using Evdevio.Message.Internal;
using Evdevio.Const;
using Evdevio.Record;
using Evdevio.Data.Model;
using Evdevio.Dialog;
using Evdevio.Encrypt;
using Evdevio.Message.Service;
using Evdevio.Message.Agent;
using Evdevio.Config;
using slf4net;
using Evdevio.Util;
namespace Evdevio.View
{
    /// <summary>
    /// The public InternalMessageHandle, HandleKeyPress and HoulyScheduledEventHandle are entry
    /// points meant to be driven from outside; nothing in this class calls them itself.
    /// </summary>
    public class UcServicePresent : UserControl, IEventHandler
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(UcServicePresent));

        private IViewInform viewInfom;
        /// <summary>
        /// Data source of the day combo box; setDataToServiceDayCombo replaces it with a new
        /// instance on every call.
        /// </summary>
        private BindingSource ServiceDayBindigSource;
        /// <summary>
        /// Data source of the grid. Its DataSource is swapped for a fresh PresentRecordBinding on
        /// every reload or clear, so later inserts always go into whichever list is current.
        /// </summary>
        private BindingSource PresentRecordBindigSource;
        /// <summary>
        /// Day key in yyyyMMdd form, used only to detect a date change; the combo box and the store
        /// use the shorter yyMMdd key instead.
        /// </summary>
        private String workingDay;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlSubMenuBar;
        private System.Windows.Forms.Button subMenuBtnViewContent;
        private System.Windows.Forms.Button btnReprint;
        private System.Windows.Forms.Button btnServiceBlocking;
        private System.Windows.Forms.DataGridView dgvServicePresent;
        private System.Windows.Forms.Button subMenuBtnViewContentHistory;
        private System.Windows.Forms.DataGridViewTextBoxColumn serviceDayDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn serviceSequenceDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn serviceResultDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn serviceFailReasonDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contentTitleDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contentDescDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contentCategoryDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contentUrlDataGridViewTextBoxColumn;
        /// <summary>
        /// Typed source set in InitializeComponent; the constructor replaces the grid's DataSource
        /// with PresentRecordBindigSource, so this one holds no rows at run time.
        /// </summary>
        private System.Windows.Forms.BindingSource servicePresentRecordBindingSource;
        private System.Windows.Forms.Label lblServiceDay;
        private System.Windows.Forms.ComboBox cmbBoxServiceDay;
        private System.Windows.Forms.Button btnDoctorRestrictService;
        private System.Windows.Forms.DataGridViewTextBoxColumn ServiceRequestTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn customerNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn customerBirthdayDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn customerGenderCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn customerGenderDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn latestVisitDateDataGridViewTextBoxColumn;
        /// <summary>
        /// Unbound column with no DataPropertyName; its cells are filled only by
        /// AddValueOfServiceLimitedType during row painting.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ServiceLimitedType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContentTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContentCategory;
        private System.Windows.Forms.DataGridViewTextBoxColumn clinicNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ServiceResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn hospitalNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn doctorNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn customerIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn customerMemoDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn hospitalOrgCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn doctorLicenseNoDataGridViewTextBoxColumn;

        /// <summary>
        /// The order matters here. The grid's binding source must exist before
        /// loadingServiceRecordFromStore adds records to it. Filling the combo box afterwards can
        /// raise SelectedIndexChanged, whose handler was attached in InitializeComponent, and that
        /// reloads the grid for the selected day.
        /// </summary>
        public UcServicePresent(IViewInform viewInfom)
        {
            InitializeComponent();

            this.viewInfom = viewInfom;

            // 그리드 초기 데이터 바인딩
            PresentRecordBindigSource = new BindingSource();
            // Starts the grid on an empty list so the source is never null before the first load.
            PresentRecordBindigSource.DataSource = new PresentRecordBinding();
            dgvServicePresent.DataSource = PresentRecordBindigSource;

            //그리드에 서비스 당일 데이터 로딩
            loadingServiceRecordFromStore(DateTime.Now.ToString("yyMMdd"));

            //서비스 당일 콤보 박스에 당일 데이터 로딩
            setDataToServiceDayCombo();

            //콤보박스 초기 오늘 셋팅
            cmbBoxServiceDay.Focus();

            //당일키 셋팅
            workingDay = DateTime.Now.ToString("yyyyMMdd");
        }

        /// <summary>
        /// Matches the signature of SafeDataGridSetRecord so the call can be marshalled with
        /// Control.Invoke.
        /// </summary>
        delegate void CrossThreadSafeSetRecord(InternalMessage message);

        /// <summary>
        /// Messages whose id does not end in "RPT-SVC-PRC" are ignored. The rest are handled on the
        /// grid's UI thread.
        /// </summary>
        public void InternalMessageHandle(InternalMessage message)
        {
            // 서비스제공결과 메세지인 경우 
            if (message.MessageHeader.MessageId.EndsWith("RPT-SVC-PRC"))
            {
                if (dgvServicePresent.InvokeRequired)
                {
                    // Invoke is synchronous, so the calling thread waits until the record has been
                    // built and stored, including any content lookup over HTTP.
                    dgvServicePresent.Invoke(new CrossThreadSafeSetRecord(SafeDataGridSetRecord), new object[] { message });
                }
                else
                {
                    SafeDataGridSetRecord(message);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread and turns one notification into a ServicePresentRecord. The body
        /// is cast directly, so a body of any other type throws here. Success and failure fill
        /// different fields: only a success carries ServiceDay, ServiceSequence, supplied service
        /// names and content.
        /// </summary>
        private void SafeDataGridSetRecord(InternalMessage message)
        {
            ServiceProcessNotyMsg notiMsg = (ServiceProcessNotyMsg)message.MessageBody;

            ServicePresentRecord servicePresentRecord = new ServicePresentRecord();

            //공통 정보
            servicePresentRecord.ServiceRequestTime = notiMsg.ServiceRequestTime;
            servicePresentRecord.CustomerName = notiMsg.Customer.Name;
            servicePresentRecord.CustomerId = notiMsg.Customer.CustomerId;

            servicePresentRecord.CustomerGenderCode = notiMsg.Customer.GenderCode;
            // Any abbreviation other than "M", including an empty one, gets the second label.
            servicePresentRecord.CustomerGender = notiMsg.Customer.GetGenderAbbr().Equals("M") ? "남자" : "여자";

            servicePresentRecord.CustomerBirthday = notiMsg.Customer.GetFullYearBirthDate();            
            servicePresentRecord.CustomerBirthDate = notiMsg.Customer.BirthDate;
            
            // Set to empty rather than null so the name column shows blank when there are no
            // restrictions; the doctor and request names further down stay null in that case.
            servicePresentRecord.CustomerLimitedServiceNames = "";
            //환자제한정보
            if (notiMsg.Customer.RestrictServices != null && notiMsg.Customer.RestrictServices.Count > 0)
            {
                // Codes are turned into display names with
                // PharmServiceConst.GetProductNamesByCodes; the code list itself is kept below
                // because AddValueOfServiceLimitedType and convertCustomerRecordToModel work from
                // the codes, not the names.
                servicePresentRecord.CustomerLimitedServiceNames = PharmServiceConst.GetProductNamesByCodes(notiMsg.Customer.RestrictServices);
            }
            // Copied even when null or empty; every later reader checks for both.
            servicePresentRecord.CustomerLimitedServiceCodes = notiMsg.Customer.RestrictServices;

            //의사제한정보
            servicePresentRecord.DoctorLimitedServiceCodes = notiMsg.Doctor.LimitedServices;
            servicePresentRecord.SupplyServiceTypeCodes = notiMsg.SupplyServiceTypeList;
            servicePresentRecord.RequestServiceCodes = notiMsg.RequestServiceTypeList;

            //기존 고객정보
            servicePresentRecord.LatestVisitDate = notiMsg.Customer.LatestVisitDate;
            servicePresentRecord.CustomerMemo = notiMsg.Customer.Memo;

            //처방전 처방의 정보
            servicePresentRecord.DoctorName = notiMsg.Doctor.DoctorName;
            servicePresentRecord.DoctorLicenseNo = notiMsg.Doctor.DoctorLicenseNo;
            servicePresentRecord.ClinicName = notiMsg.Doctor.ClinicName;
            servicePresentRecord.HospitalName = notiMsg.Doctor.HospitalName;
            servicePresentRecord.HospitalOrgCode = notiMsg.Doctor.HospitalOrgCode;

            // 처방전
            servicePresentRecord.Prescription = notiMsg.BriefPrescription.toPrescription();
            // 조제약품목록
            servicePresentRecord.DrugList = notiMsg.DrugList;

            // 의사제한정보 이름
            if (notiMsg.Doctor.LimitedServices != null && notiMsg.Doctor.LimitedServices.Count > 0)
            {
                // Names are only looked up for a non-empty list, so an empty or null list leaves
                // the name property unset.
                servicePresentRecord.DoctorLimitedServiceNames = PharmServiceConst.GetProductNamesByCodes(notiMsg.Doctor.LimitedServices);
            }

            if (notiMsg.RequestServiceTypeList != null && notiMsg.RequestServiceTypeList.Count > 0)
            {
                // Same rule as above: requested-service names are filled only for a non-empty code
                // list.
                servicePresentRecord.RequestServiceTypeNames = PharmServiceConst.GetProductNamesByCodes(notiMsg.RequestServiceTypeList);
            }

            //서비스 성공인 경우
            if (notiMsg.ServiceResult.Equals("S"))
            {
                //성공 결과
                servicePresentRecord.ServiceResult = "성공";

                //순차키
                servicePresentRecord.ServiceDay = notiMsg.ServiceDay;
                // ServiceDay and ServiceSequence are the key that the content lookup below sends
                // to the server, so they are recorded only on success.
                servicePresentRecord.ServiceSequence = notiMsg.ServiceSequence;

                // 서비스타입
                if (notiMsg.SupplyServiceTypeList != null && notiMsg.SupplyServiceTypeList.Count > 0)
                {
                    servicePresentRecord.SupplyServiceTypeNames = PharmServiceConst.GetProductNamesByCodes(notiMsg.SupplyServiceTypeList);
                }

                //서비스 메세지   - 컨텐츠 상세내역이 포함되어 있는경우 대입
                if (notiMsg.SupplyContent != null)
                {
                    // Content that arrives inside the message is used as is, and no server lookup
                    // is made.
                    servicePresentRecord.ContentTitle = notiMsg.SupplyContent.contentTitle;
                    servicePresentRecord.ContentCategory =  notiMsg.SupplyContent.contentCategory;
                    servicePresentRecord.ContentDesc = notiMsg.SupplyContent.contentDesc;
                    servicePresentRecord.ContentUrl = notiMsg.SupplyContent.contentUrl;
                }
                else
                {
                    //메세지 내용이 없는 경우 서버에서 조회
                    if (notiMsg.SupplyServiceTypeList != null)
                    {
                        //미디어 서비스가 존재하는 경우
                        if (notiMsg.SupplyServiceTypeList.Any(svc => svc.StartsWith("HNS")))
                        {
                            //컨텐츠 정보 조회
                            HNSubscriptionInfo subscriptionInfo = HNConfigManager.Instance.GetSubscriptionInfo();

                            //구독서비스 가 설정되어 있는 경우 
                            if (subscriptionInfo != null && !String.IsNullOrEmpty(subscriptionInfo.ServiceId) && !String.IsNullOrEmpty(subscriptionInfo.LoginPassword))
                            {
                                // Any failure in this block is only logged. That covers a
                                // non-numeric ServiceId, a decryption error, a failed request or a
                                // response without supplyContent. Content fields assigned before
                                // the exception keep their values.
                                try
                                {
                                    FindSupplyContentRequest request = new FindSupplyContentRequest();
                                    request.serviceId = Int32.Parse(subscriptionInfo.ServiceId);
                                    // The stored password is decrypted using LoginId and ServiceId
                                    // as inputs, so all three settings must belong to the same
                                    // subscription.
                                    request.servicePassword = PasswordEncryptor.DecryptPassword(subscriptionInfo.LoginId, subscriptionInfo.ServiceId, subscriptionInfo.LoginPassword);

                                    request.serviceDay = notiMsg.ServiceDay;
                                    request.serviceSequence = notiMsg.ServiceSequence;

                                    // Blocking request made on the UI thread; the control does not
                                    // respond until it returns.
                                    FindSupplyContentResponse response = new PharmHttpAgent().SendSupplyConentInfoRequest(request);

                                    servicePresentRecord.ContentTitle = response.supplyContent.contentTitle;
                                    servicePresentRecord.ContentCategory = response.supplyContent.contentCategory;
                                    servicePresentRecord.ContentDesc = response.supplyContent.contentDesc;
                                    servicePresentRecord.ContentUrl = response.supplyContent.contentUrl;
                                }
                                catch (System.Exception e)
                                {
                                    // The record is still shown and stored after this, just
                                    // without content.
                                    _logger.Error(e, "[Method]SafeDataGridSetRecord");
                                }
                            }
                        }
                    }
                }
            }//서비스 실패인 경우 
            else
            {
                //실패 결과
                servicePresentRecord.ServiceResult = "실패";
                //실패 사유 결과
                servicePresentRecord.ServiceFailReason = notiMsg.ServiceFailReason;
            }

            //전송이력 테이블에 추가
            if (((ServiceDayItem)cmbBoxServiceDay.SelectedItem).ServiceDay.Equals(DateTime.Now.ToString("yyMMdd")))
            {
                // New rows go to index 0 so the newest is on top. This happens only while the
                // selected day equals today's yyMMdd key; otherwise the record is only stored and
                // shows up when today is selected again.
                PresentRecordBindigSource.Insert(0, servicePresentRecord);
            }
            
            //저장소에 저장하기
            ServiceRecordManager.Instance.StoreServiceRecord(servicePresentRecord);
        }

        /// <summary>
        /// Rebuilds the day list from scratch. "오늘" (today), keyed with today's yyMMdd, always
        /// comes first, followed by the days ServiceRecordManager reports. DisplayMember and
        /// ValueMember tie the combo box to the two ServiceDayItem properties.
        /// </summary>
        private void setDataToServiceDayCombo()
        {
            ServiceDayBindigSource = new BindingSource();
            ServiceDayBindigSource.DataSource = new ServiceDayBinding();
            cmbBoxServiceDay.DataSource = ServiceDayBindigSource;
            cmbBoxServiceDay.DisplayMember = "FormattedServiceDay";
            cmbBoxServiceDay.ValueMember = "ServiceDay";

            List<String> recentDays = ServiceRecordManager.Instance.GetRecordDays();

            // 오늘
            ServiceDayItem todayItem = new ServiceDayItem();
            todayItem.FormattedServiceDay = "오늘";
            todayItem.ServiceDay = DateTime.Now.ToString("yyMMdd");
            ServiceDayBindigSource.Add(todayItem);

            foreach (String serviceDay in recentDays)
            {
                ServiceDayItem item = new ServiceDayItem();
                item.ServiceDay = serviceDay;
                // Each key is split into three two-character parts, each parsed with int.Parse so
                // leading zeros drop out ("03" shows as 3). The year stays two digits, and a key
                // that is not numeric or is shorter than six characters throws.
                item.FormattedServiceDay = String.Format("{0}년 {1}월 {2}일",
                        int.Parse(serviceDay.Substring(0, 2)),
                        int.Parse(serviceDay.Substring(2, 2)),
                        int.Parse(serviceDay.Substring(4))
                    );
                ServiceDayBindigSource.Add(item);
            }

            cmbBoxServiceDay.Focus();
        }

        /// <summary>
        /// The grid allows single full-row selection only, so there is at most one selected row.
        /// When none is selected the user gets a warning and callers get null, which makes each
        /// dialog opener return without doing anything.
        /// </summary>
        private ServicePresentRecord checkRowSelected()
        {
            DataGridViewSelectedRowCollection selRowCollection = dgvServicePresent.SelectedRows;

            if (selRowCollection == null || selRowCollection.Count == 0)
            {
                MessageBox.Show("서비스제공정보 테이블에서 레코드를 선택해주세요", "레코드 선택요청", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            // The row is bound to a ServicePresentRecord, so DataBoundItem is the same object that
            // is held in the binding list.
            return (ServicePresentRecord)selRowCollection[0].DataBoundItem;
        }

        private void btnServiceBlocking_Click(object sender, EventArgs e)
        {
            openCustomerServiceRestrictForm();
        }

        private void subMenuBtnViewContent_Click(object sender, EventArgs e)
        {
            openViewContentForm();
        }

        private void btnReprint_Click(object sender, EventArgs e)
        {
            openReprintForm();
        }

        private void btnDoctorRestrictService_Click(object sender, EventArgs e)
        {
            openDoctorServiceRestrictForm();
        }

        private void subMenuBtnViewContentHistory_Click(object sender, EventArgs e)
        {
            openContentHistoryForm();
        }

        private void openContentHistoryForm()
        {
            ServicePresentRecord selectedRecord = checkRowSelected();
            if (selectedRecord == null)
            {
                return;
            }

            // ShowDialog does not dispose a form, so it is disposed explicitly once the dialog
            // closes.
            FrmContentSupplyHistory frm = new FrmContentSupplyHistory(convertCustomerRecordToModel(selectedRecord));
            frm.ShowDialog();
            frm.Dispose();
        }

        private void openCustomerServiceRestrictForm()
        {
            ServicePresentRecord selectedRecord = checkRowSelected();
            if (selectedRecord == null)
            {
                return;
            }

            FrmCustomerSetting fCustomerSetting = new FrmCustomerSetting(convertCustomerRecordToModel(selectedRecord));
            // DialogResult is checked before the dialog is shown, so Abort here can only have been
            // set by the form while it was being constructed; in that case the form is closed
            // without being shown.
            if (fCustomerSetting.DialogResult == DialogResult.Abort)
            {
                fCustomerSetting.Close();
            }
            else
            {
                fCustomerSetting.ShowDialog();
                fCustomerSetting.Dispose();
            }
        }

        private void openViewContentForm()
        {
            ServicePresentRecord selectedRecord = checkRowSelected();
            if (selectedRecord == null)
            {
                return;
            }

            // Gets the whole record, not the converted Customer model, so it can see the
            // prescription, drug and content fields.
            FrmServiceSupplyInfo frm = new FrmServiceSupplyInfo(selectedRecord);
            frm.ShowDialog();
            frm.Dispose();
        }

        private void openReprintForm()
        {
            ServicePresentRecord selectedRecord = checkRowSelected();
            if (selectedRecord == null)
            {
                return;
            }

            // 리프린팅

            if (HNConfigManager.Instance.GetServiceSetting().PrintPaperSize != null
              && HNConfigManager.Instance.GetServiceSetting().PrinterName != null)
            {
                // Reprinting from here needs both a paper size and a printer name in the service
                // settings. If either is null, only the information message is shown.
                FrmReprinting frm = new FrmReprinting(selectedRecord);
                frm.ShowDialog();
                frm.Dispose();
            }
            else
            {
                MessageBox.Show("전산 약봉투(A5) 재출력은 약국프로그램에서 실행해야 합니다.\nA4 또는 B5 출력은 미니바에서 가능하며,\n" +
                "환경설정 > 서비스 환경의 헬스네비 프린터 설정을 따릅니다.", "약봉투 재출력 알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void openDoctorServiceRestrictForm()
        {
            ServicePresentRecord selectedRecord = checkRowSelected();
            if (selectedRecord == null)
            {
                return;
            }
            // The doctor's restriction key is built from the hospital organisation code and the
            // doctor licence number; both are hidden grid columns kept on the record.
            FrmDoctorServiceSetting fDoctorSetting = new FrmDoctorServiceSetting(
                new DoctorRestrictService
                {
                    HospitalCode = selectedRecord.HospitalOrgCode,
                    DoctorNo = selectedRecord.DoctorLicenseNo,
                    HospitalName = selectedRecord.HospitalName,
                    ClinicName = selectedRecord.ClinicName,
                    DoctorName = selectedRecord.DoctorName
                });

            // Same Abort check as in openCustomerServiceRestrictForm.
            if (fDoctorSetting.DialogResult == DialogResult.Abort)
            {
                fDoctorSetting.Close();
            }
            else
            {
                fDoctorSetting.ShowDialog();
                fDoctorSetting.Dispose();
            }
        }

        /// <summary>
        /// Copies the identifying and restriction fields into a Customer. Display-only values such
        /// as the gender label and the formatted birthday are not copied; the gender code is.
        /// Restriction codes are joined with commas and the trailing comma is removed, so ["A","B"]
        /// becomes "A,B," and then "A,B". A null or empty list leaves RestrictServices unset.
        /// </summary>
        private Customer convertCustomerRecordToModel(ServicePresentRecord record)
        {
            Customer customer = new Customer();
            customer.CustomerId = record.CustomerId;
            customer.Name = record.CustomerName;
            customer.BirthDate = record.CustomerBirthDate;
            if (record.CustomerLimitedServiceCodes != null && record.CustomerLimitedServiceCodes.Count > 0)
            {
                StringBuilder strSb = new StringBuilder();
                foreach (String restrictedService in record.CustomerLimitedServiceCodes)
                {
                    strSb.Append(restrictedService).Append(",");
                }
                customer.RestrictServices = strSb.Remove(strSb.Length - 1, 1).ToString();
            }
            customer.Memo = record.CustomerMemo;
            customer.GenderCode = record.CustomerGenderCode;
            customer.LatestVisitDate = record.LatestVisitDate;
            return customer;
        }

        private void cmbBoxServiceDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items without a day key are skipped, so selecting such an item leaves the grid
            // unchanged.
            ServiceDayItem item = (ServiceDayItem)cmbBoxServiceDay.SelectedItem;
            if (!String.IsNullOrEmpty(item.ServiceDay))
            {
                loadingServiceRecordFromStore(item.ServiceDay);
            }
        }

        /// <summary>
        /// Replaces the list instead of clearing it, then adds the stored records in the order the
        /// store returns them. A null result leaves the grid empty.
        /// </summary>
        private void loadingServiceRecordFromStore(String loadingDate)
        {
            List<ServicePresentRecord> recordList = ServiceRecordManager.Instance.GetServiceRecordOfTheDay(loadingDate);

            PresentRecordBindigSource.DataSource = new PresentRecordBinding();

            if (recordList != null)
            {
                foreach (ServicePresentRecord record in recordList)
                {
                    PresentRecordBindigSource.Add(record);
                }
            }
        }

        /// <summary>
        /// F3 to F7 match the shortcut labels on the buttons; all other keys are ignored.
        /// </summary>
        public void HandleKeyPress(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
                openCustomerServiceRestrictForm();
            else if (e.KeyCode == Keys.F4)
                openReprintForm();
            else if (e.KeyCode == Keys.F5)
                openViewContentForm();
            else if (e.KeyCode == Keys.F6)
                openContentHistoryForm();
            else if (e.KeyCode == Keys.F7)
                openDoctorServiceRestrictForm();
        }
        
        delegate void UpdateDailyJobs();

        /// <summary>
        /// Runs the daily jobs once per date change. It compares today's yyyyMMdd key with
        /// workingDay, so the first call after midnight does the work and later calls on the same
        /// day do nothing. It refreshes the day list, removes expired records, compresses files and
        /// empties the grid for the new day.
        /// </summary>
        public void HoulyScheduledEventHandle()
        {
            string nowDay = DateTime.Now.ToString("yyyyMMdd");
            //당일 기준이 변경된 것으로 판단되는 경우
            if (!workingDay.Equals(nowDay))
            {
                workingDay = nowDay;

                // The handler is detached while the combo box is rebuilt so that refilling it does
                // not trigger a reload from the store in the middle of cleanup. It is attached
                // again at the end.
                cmbBoxServiceDay.SelectedIndexChanged -= new EventHandler(this.cmbBoxServiceDay_SelectedIndexChanged);

                //서비스 당일 콤보 박스에 데이터 로딩
                setDataToServiceDayCombo();

                //보관기간 지난 기록 삭제
                ServiceRecordManager.Instance.RemoveOldFiles();

                //파일압축 롤랑링
                ServiceRecordManager.Instance.CompressFiles();

                // 리스트 초기화
                PresentRecordBindigSource.DataSource = new PresentRecordBinding();

                cmbBoxServiceDay.SelectedIndexChanged += new EventHandler(this.cmbBoxServiceDay_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// The grid's row list type; a new instance is created for every reload or clear.
        /// </summary>
        class PresentRecordBinding : SortableBindingList<ServicePresentRecord> { }

        /// <summary>
        /// One combo box entry: ServiceDay is the yyMMdd store key and FormattedServiceDay is the
        /// text shown.
        /// </summary>
        class ServiceDayItem
        {
            public String ServiceDay { get; set; }
            public String FormattedServiceDay { get; set; }
        }

        /// <summary>
        /// List type behind the day combo box.
        /// </summary>
        class ServiceDayBinding : BindingList<ServiceDayItem> { }

        /// <summary>
        /// 서비스 특성에 따른 색상 처리
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="record"></param>
        private void AddValueOfServiceLimitedType(int rowIndex, ServicePresentRecord record)
        {
            // A row is marked only when the customer or the doctor has at least one restricted
            // code. The label is "환자", "의사" or "환자,의사" when both apply, and the row background
            // turns yellow-green.
            if ((record.CustomerLimitedServiceCodes != null && record.CustomerLimitedServiceCodes.Count > 0) ||
                (record.DoctorLimitedServiceCodes != null && record.DoctorLimitedServiceCodes.Count > 0))
            {
                String serviceLimitValue = String.Empty;

                if (record.CustomerLimitedServiceCodes != null && record.CustomerLimitedServiceCodes.Count > 0)
                    serviceLimitValue = "환자";

                if (record.DoctorLimitedServiceCodes != null && record.DoctorLimitedServiceCodes.Count > 0)
                    serviceLimitValue += String.IsNullOrEmpty(serviceLimitValue) ? "의사" : ",의사";

                // Rewritten on every pre-paint, so the column always reflects the record's current
                // code lists.
                this.dgvServicePresent.Rows[rowIndex].Cells["ServiceLimitedType"].Value = serviceLimitValue;

                this.dgvServicePresent.Rows[rowIndex].DefaultCellStyle.BackColor = Color.YellowGreen;
            }
        }

        /// <summary>
        /// Called for each row before it is painted; the record comes from the row's bound item.
        /// </summary>
        private void dgvServicePresent_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            ServicePresentRecord record = (ServicePresentRecord)this.dgvServicePresent.Rows[e.RowIndex].DataBoundItem;
            
            AddValueOfServiceLimitedType(e.RowIndex, record);
        }

        /// <summary>
        /// Disposes the components container; the child controls are disposed through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a sub-menu panel docked at the top with the day selector and five
        /// action buttons, and a read-only grid filling the rest. AutoGenerateColumns is off, so
        /// only the listed columns appear. The gender code, customer id, memo, hospital code and
        /// licence number are bound but hidden. RowPrePaint is wired here to mark restricted rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlSubMenuBar = new System.Windows.Forms.Panel();
            this.btnDoctorRestrictService = new System.Windows.Forms.Button();
            this.lblServiceDay = new System.Windows.Forms.Label();
            this.cmbBoxServiceDay = new System.Windows.Forms.ComboBox();
            this.subMenuBtnViewContentHistory = new System.Windows.Forms.Button();
            this.subMenuBtnViewContent = new System.Windows.Forms.Button();
            this.btnReprint = new System.Windows.Forms.Button();
            this.btnServiceBlocking = new System.Windows.Forms.Button();
            this.dgvServicePresent = new System.Windows.Forms.DataGridView();
            this.ServiceRequestTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customerNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customerBirthdayDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customerGenderCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customerGenderDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.latestVisitDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ServiceLimitedType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContentTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContentCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clinicNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ServiceResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hospitalNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.doctorNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customerIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customerMemoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hospitalOrgCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.doctorLicenseNoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.servicePresentRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnlSubMenuBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvServicePresent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.servicePresentRecordBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSubMenuBar
            // 
            this.pnlSubMenuBar.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.pnlSubMenuBar.Controls.Add(this.btnDoctorRestrictService);
            this.pnlSubMenuBar.Controls.Add(this.lblServiceDay);
            this.pnlSubMenuBar.Controls.Add(this.cmbBoxServiceDay);
            this.pnlSubMenuBar.Controls.Add(this.subMenuBtnViewContentHistory);
            this.pnlSubMenuBar.Controls.Add(this.subMenuBtnViewContent);
            this.pnlSubMenuBar.Controls.Add(this.btnReprint);
            this.pnlSubMenuBar.Controls.Add(this.btnServiceBlocking);
            this.pnlSubMenuBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSubMenuBar.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.pnlSubMenuBar.Location = new System.Drawing.Point(0, 0);
            this.pnlSubMenuBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlSubMenuBar.Name = "pnlSubMenuBar";
            this.pnlSubMenuBar.Size = new System.Drawing.Size(830, 40);
            this.pnlSubMenuBar.TabIndex = 0;
            // 
            // btnDoctorRestrictService
            // 
            this.btnDoctorRestrictService.FlatAppearance.BorderSize = 0;
            this.btnDoctorRestrictService.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDoctorRestrictService.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Bold);
            this.btnDoctorRestrictService.ForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            this.btnDoctorRestrictService.Location = new System.Drawing.Point(672, 0);
            this.btnDoctorRestrictService.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDoctorRestrictService.Name = "btnDoctorRestrictService";
            this.btnDoctorRestrictService.Size = new System.Drawing.Size(119, 40);
            this.btnDoctorRestrictService.TabIndex = 8;
            this.btnDoctorRestrictService.Text = "의사서비스설정(F7)";
            this.btnDoctorRestrictService.UseVisualStyleBackColor = true;
            this.btnDoctorRestrictService.Click += new System.EventHandler(this.btnDoctorRestrictService_Click);
            // 
            // lblServiceDay
            // 
            this.lblServiceDay.AutoSize = true;
            this.lblServiceDay.Location = new System.Drawing.Point(6, 14);
            this.lblServiceDay.Name = "lblServiceDay";
            this.lblServiceDay.Size = new System.Drawing.Size(67, 15);
            this.lblServiceDay.TabIndex = 7;
            this.lblServiceDay.Text = "서비스일자";
            // 
            // cmbBoxServiceDay
            // 
            this.cmbBoxServiceDay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbBoxServiceDay.FormattingEnabled = true;
            this.cmbBoxServiceDay.Location = new System.Drawing.Point(76, 10);
            this.cmbBoxServiceDay.Name = "cmbBoxServiceDay";
            this.cmbBoxServiceDay.Size = new System.Drawing.Size(97, 23);
            this.cmbBoxServiceDay.TabIndex = 6;
            this.cmbBoxServiceDay.SelectedIndexChanged += new System.EventHandler(this.cmbBoxServiceDay_SelectedIndexChanged);
            // 
            // subMenuBtnViewContentHistory
            // 
            this.subMenuBtnViewContentHistory.FlatAppearance.BorderSize = 0;
            this.subMenuBtnViewContentHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.subMenuBtnViewContentHistory.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Bold);
            this.subMenuBtnViewContentHistory.ForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            this.subMenuBtnViewContentHistory.Location = new System.Drawing.Point(550, 0);
            this.subMenuBtnViewContentHistory.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.subMenuBtnViewContentHistory.Name = "subMenuBtnViewContentHistory";
            this.subMenuBtnViewContentHistory.Size = new System.Drawing.Size(119, 40);
            this.subMenuBtnViewContentHistory.TabIndex = 3;
            this.subMenuBtnViewContentHistory.Text = "컨텐츠제공이력(F6)";
            this.subMenuBtnViewContentHistory.UseVisualStyleBackColor = true;
            this.subMenuBtnViewContentHistory.Click += new System.EventHandler(this.subMenuBtnViewContentHistory_Click);
            // 
            // subMenuBtnViewContent
            // 
            this.subMenuBtnViewContent.FlatAppearance.BorderSize = 0;
            this.subMenuBtnViewContent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.subMenuBtnViewContent.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Bold);
            this.subMenuBtnViewContent.ForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            this.subMenuBtnViewContent.Location = new System.Drawing.Point(427, 0);
            this.subMenuBtnViewContent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.subMenuBtnViewContent.Name = "subMenuBtnViewContent";
            this.subMenuBtnViewContent.Size = new System.Drawing.Size(119, 40);
            this.subMenuBtnViewContent.TabIndex = 2;
            this.subMenuBtnViewContent.Text = "서비스제공내역(F5)";
            this.subMenuBtnViewContent.UseVisualStyleBackColor = true;
            this.subMenuBtnViewContent.Click += new System.EventHandler(this.subMenuBtnViewContent_Click);
            // 
            // btnReprint
            // 
            this.btnReprint.FlatAppearance.BorderSize = 0;
            this.btnReprint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReprint.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Bold);
            this.btnReprint.ForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            this.btnReprint.Location = new System.Drawing.Point(304, 0);
            this.btnReprint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnReprint.Name = "btnReprint";
            this.btnReprint.Size = new System.Drawing.Size(119, 40);
            this.btnReprint.TabIndex = 1;
            this.btnReprint.Text = "재출력(F4)";
            this.btnReprint.UseVisualStyleBackColor = true;
            this.btnReprint.Click += new System.EventHandler(this.btnReprint_Click);
            // 
            // btnServiceBlocking
            // 
            this.btnServiceBlocking.FlatAppearance.BorderSize = 0;
            this.btnServiceBlocking.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnServiceBlocking.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Bold);
            this.btnServiceBlocking.ForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            this.btnServiceBlocking.Location = new System.Drawing.Point(183, 0);
            this.btnServiceBlocking.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnServiceBlocking.Name = "btnServiceBlocking";
            this.btnServiceBlocking.Size = new System.Drawing.Size(119, 40);
            this.btnServiceBlocking.TabIndex = 0;
            this.btnServiceBlocking.Text = "환자서비스설정(F3)";
            this.btnServiceBlocking.UseVisualStyleBackColor = true;
            this.btnServiceBlocking.Click += new System.EventHandler(this.btnServiceBlocking_Click);
            // 
            // dgvServicePresent
            // 
            this.dgvServicePresent.AllowUserToAddRows = false;
            this.dgvServicePresent.AllowUserToDeleteRows = false;
            this.dgvServicePresent.AllowUserToOrderColumns = true;
            this.dgvServicePresent.AllowUserToResizeRows = false;
            this.dgvServicePresent.AutoGenerateColumns = false;
            this.dgvServicePresent.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvServicePresent.BackgroundColor = System.Drawing.Color.White;
            this.dgvServicePresent.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            headerCellStyle.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            headerCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(218, 240, 242);
            headerCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvServicePresent.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgvServicePresent.ColumnHeadersHeight = 30;
            this.dgvServicePresent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvServicePresent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ServiceRequestTime,
            this.customerNameDataGridViewTextBoxColumn,
            this.customerBirthdayDataGridViewTextBoxColumn,
            this.customerGenderCodeDataGridViewTextBoxColumn,
            this.customerGenderDataGridViewTextBoxColumn,
            this.latestVisitDateDataGridViewTextBoxColumn,
            this.ServiceLimitedType,
            this.ContentTitle,
            this.ContentCategory,
            this.clinicNameDataGridViewTextBoxColumn,
            this.ServiceResult,
            this.hospitalNameDataGridViewTextBoxColumn,
            this.doctorNameDataGridViewTextBoxColumn,
            this.customerIdDataGridViewTextBoxColumn,
            this.customerMemoDataGridViewTextBoxColumn,
            this.hospitalOrgCodeDataGridViewTextBoxColumn,
            this.doctorLicenseNoDataGridViewTextBoxColumn});
            this.dgvServicePresent.DataSource = this.servicePresentRecordBindingSource;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(218, 240, 242);
            defaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvServicePresent.DefaultCellStyle = defaultCellStyle;
            this.dgvServicePresent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvServicePresent.Location = new System.Drawing.Point(0, 40);
            this.dgvServicePresent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvServicePresent.MultiSelect = false;
            this.dgvServicePresent.Name = "dgvServicePresent";
            this.dgvServicePresent.ReadOnly = true;
            rowHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderCellStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderCellStyle.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            rowHeaderCellStyle.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            rowHeaderCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(218, 240, 242);
            rowHeaderCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            rowHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvServicePresent.RowHeadersDefaultCellStyle = rowHeaderCellStyle;
            this.dgvServicePresent.RowHeadersVisible = false;
            this.dgvServicePresent.RowTemplate.Height = 23;
            this.dgvServicePresent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvServicePresent.Size = new System.Drawing.Size(830, 450);
            this.dgvServicePresent.TabIndex = 1;
            this.dgvServicePresent.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvServicePresent_RowPrePaint);
            // 
            // ServiceRequestTime
            // 
            this.ServiceRequestTime.DataPropertyName = "ServiceRequestTime";
            this.ServiceRequestTime.FillWeight = 609.1371F;
            this.ServiceRequestTime.HeaderText = "서비스요청시각";
            this.ServiceRequestTime.Name = "ServiceRequestTime";
            this.ServiceRequestTime.ReadOnly = true;
            this.ServiceRequestTime.Width = 116;
            // 
            // customerNameDataGridViewTextBoxColumn
            // 
            this.customerNameDataGridViewTextBoxColumn.DataPropertyName = "CustomerName";
            this.customerNameDataGridViewTextBoxColumn.FillWeight = 53.71481F;
            this.customerNameDataGridViewTextBoxColumn.HeaderText = "환자명";
            this.customerNameDataGridViewTextBoxColumn.Name = "customerNameDataGridViewTextBoxColumn";
            this.customerNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.customerNameDataGridViewTextBoxColumn.Width = 68;
            // 
            // customerBirthdayDataGridViewTextBoxColumn
            // 
            this.customerBirthdayDataGridViewTextBoxColumn.DataPropertyName = "CustomerBirthday";
            this.customerBirthdayDataGridViewTextBoxColumn.FillWeight = 53.71481F;
            this.customerBirthdayDataGridViewTextBoxColumn.HeaderText = "생년월일";
            this.customerBirthdayDataGridViewTextBoxColumn.Name = "customerBirthdayDataGridViewTextBoxColumn";
            this.customerBirthdayDataGridViewTextBoxColumn.ReadOnly = true;
            this.customerBirthdayDataGridViewTextBoxColumn.Width = 80;
            // 
            // customerGenderCodeDataGridViewTextBoxColumn
            // 
            this.customerGenderCodeDataGridViewTextBoxColumn.DataPropertyName = "CustomerGenderCode";
            this.customerGenderCodeDataGridViewTextBoxColumn.HeaderText = "성별코드";
            this.customerGenderCodeDataGridViewTextBoxColumn.Name = "customerGenderCodeDataGridViewTextBoxColumn";
            this.customerGenderCodeDataGridViewTextBoxColumn.ReadOnly = true;
            this.customerGenderCodeDataGridViewTextBoxColumn.Visible = false;
            this.customerGenderCodeDataGridViewTextBoxColumn.Width = 80;
            // 
            // customerGenderDataGridViewTextBoxColumn
            // 
            this.customerGenderDataGridViewTextBoxColumn.DataPropertyName = "CustomerGender";
            this.customerGenderDataGridViewTextBoxColumn.FillWeight = 53.71481F;
            this.customerGenderDataGridViewTextBoxColumn.HeaderText = "성별";
            this.customerGenderDataGridViewTextBoxColumn.Name = "customerGenderDataGridViewTextBoxColumn";
            this.customerGenderDataGridViewTextBoxColumn.ReadOnly = true;
            this.customerGenderDataGridViewTextBoxColumn.Width = 56;
            // 
            // latestVisitDateDataGridViewTextBoxColumn
            // 
            this.latestVisitDateDataGridViewTextBoxColumn.DataPropertyName = "LatestVisitDate";
            this.latestVisitDateDataGridViewTextBoxColumn.FillWeight = 53.71481F;
            this.latestVisitDateDataGridViewTextBoxColumn.HeaderText = "최근방문일";
            this.latestVisitDateDataGridViewTextBoxColumn.Name = "latestVisitDateDataGridViewTextBoxColumn";
            this.latestVisitDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.latestVisitDateDataGridViewTextBoxColumn.Width = 92;
            // 
            // ServiceLimitedType
            // 
            this.ServiceLimitedType.FillWeight = 53.71481F;
            this.ServiceLimitedType.HeaderText = "서비스제한";
            this.ServiceLimitedType.Name = "ServiceLimitedType";
            this.ServiceLimitedType.ReadOnly = true;
            this.ServiceLimitedType.Width = 92;
            // 
            // ContentTitle
            // 
            this.ContentTitle.DataPropertyName = "ContentTitle";
            this.ContentTitle.FillWeight = 53.71481F;
            this.ContentTitle.HeaderText = "컨텐츠제목";
            this.ContentTitle.Name = "ContentTitle";
            this.ContentTitle.ReadOnly = true;
            this.ContentTitle.Width = 92;
            // 
            // ContentCategory
            // 
            this.ContentCategory.DataPropertyName = "ContentCategory";
            this.ContentCategory.FillWeight = 53.71481F;
            this.ContentCategory.HeaderText = "컨텐츠카테고리";
            this.ContentCategory.Name = "ContentCategory";
            this.ContentCategory.ReadOnly = true;
            this.ContentCategory.Width = 116;
            // 
            // clinicNameDataGridViewTextBoxColumn
            // 
            this.clinicNameDataGridViewTextBoxColumn.DataPropertyName = "ClinicName";
            this.clinicNameDataGridViewTextBoxColumn.FillWeight = 53.71481F;
            this.clinicNameDataGridViewTextBoxColumn.HeaderText = "진료과명";
            this.clinicNameDataGridViewTextBoxColumn.Name = "clinicNameDataGridViewTextBoxColumn";
            this.clinicNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.clinicNameDataGridViewTextBoxColumn.Width = 80;
            // 
            // ServiceResult
            // 
            this.ServiceResult.DataPropertyName = "ServiceResult";
            this.ServiceResult.FillWeight = 53.71481F;
            this.ServiceResult.HeaderText = "요청결과";
            this.ServiceResult.Name = "ServiceResult";
            this.ServiceResult.ReadOnly = true;
            this.ServiceResult.Width = 80;
            // 
            // hospitalNameDataGridViewTextBoxColumn
            // 
            this.hospitalNameDataGridViewTextBoxColumn.DataPropertyName = "HospitalName";
            this.hospitalNameDataGridViewTextBoxColumn.FillWeight = 53.71481F;
            this.hospitalNameDataGridViewTextBoxColumn.HeaderText = "병원명";
            this.hospitalNameDataGridViewTextBoxColumn.Name = "hospitalNameDataGridViewTextBoxColumn";
            this.hospitalNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.hospitalNameDataGridViewTextBoxColumn.Width = 68;
            // 
            // doctorNameDataGridViewTextBoxColumn
            // 
            this.doctorNameDataGridViewTextBoxColumn.DataPropertyName = "DoctorName";
            this.doctorNameDataGridViewTextBoxColumn.FillWeight = 53.71481F;
            this.doctorNameDataGridViewTextBoxColumn.HeaderText = "의사명";
            this.doctorNameDataGridViewTextBoxColumn.Name = "doctorNameDataGridViewTextBoxColumn";
            this.doctorNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.doctorNameDataGridViewTextBoxColumn.Width = 68;
            // 
            // customerIdDataGridViewTextBoxColumn
            // 
            this.customerIdDataGridViewTextBoxColumn.DataPropertyName = "CustomerId";
            this.customerIdDataGridViewTextBoxColumn.HeaderText = "CustomerId";
            this.customerIdDataGridViewTextBoxColumn.Name = "customerIdDataGridViewTextBoxColumn";
            this.customerIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.customerIdDataGridViewTextBoxColumn.Visible = false;
            this.customerIdDataGridViewTextBoxColumn.Width = 94;
            // 
            // customerMemoDataGridViewTextBoxColumn
            // 
            this.customerMemoDataGridViewTextBoxColumn.DataPropertyName = "CustomerMemo";
            this.customerMemoDataGridViewTextBoxColumn.HeaderText = "CustomerMemo";
            this.customerMemoDataGridViewTextBoxColumn.Name = "customerMemoDataGridViewTextBoxColumn";
            this.customerMemoDataGridViewTextBoxColumn.ReadOnly = true;
            this.customerMemoDataGridViewTextBoxColumn.Visible = false;
            this.customerMemoDataGridViewTextBoxColumn.Width = 119;
            // 
            // hospitalOrgCodeDataGridViewTextBoxColumn
            // 
            this.hospitalOrgCodeDataGridViewTextBoxColumn.DataPropertyName = "HospitalOrgCode";
            this.hospitalOrgCodeDataGridViewTextBoxColumn.HeaderText = "HospitalOrgCode";
            this.hospitalOrgCodeDataGridViewTextBoxColumn.Name = "hospitalOrgCodeDataGridViewTextBoxColumn";
            this.hospitalOrgCodeDataGridViewTextBoxColumn.ReadOnly = true;
            this.hospitalOrgCodeDataGridViewTextBoxColumn.Visible = false;
            this.hospitalOrgCodeDataGridViewTextBoxColumn.Width = 124;
            // 
            // doctorLicenseNoDataGridViewTextBoxColumn
            // 
            this.doctorLicenseNoDataGridViewTextBoxColumn.DataPropertyName = "DoctorLicenseNo";
            this.doctorLicenseNoDataGridViewTextBoxColumn.HeaderText = "DoctorLicenseNo";
            this.doctorLicenseNoDataGridViewTextBoxColumn.Name = "doctorLicenseNoDataGridViewTextBoxColumn";
            this.doctorLicenseNoDataGridViewTextBoxColumn.ReadOnly = true;
            this.doctorLicenseNoDataGridViewTextBoxColumn.Visible = false;
            this.doctorLicenseNoDataGridViewTextBoxColumn.Width = 124;
            // 
            // servicePresentRecordBindingSource
            // 
            this.servicePresentRecordBindingSource.DataSource = typeof(Evdevio.Record.ServicePresentRecord);
            // 
            // UcServicePresent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvServicePresent);
            this.Controls.Add(this.pnlSubMenuBar);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UcServicePresent";
            this.Size = new System.Drawing.Size(830, 490);
            this.pnlSubMenuBar.ResumeLayout(false);
            this.pnlSubMenuBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvServicePresent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.servicePresentRecordBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
