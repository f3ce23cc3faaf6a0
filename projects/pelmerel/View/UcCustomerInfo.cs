/*
 * Lets a user search patients by name, list the matches in a read-only grid and open a settings
 * dialog or a content-history dialog for the selected row. A search starts from the button or from
 * Enter in the name box. Results come from DataClient, are converted into CustomerRecord display
 * rows and added to a BindingList, and the outcome is reported through the IViewInform passed to
 * the constructor. F3 and F6 arrive through HandleKeyPress. A row is converted back to a Customer
 * model before it is handed to a dialog, and an OK from the settings dialog reruns the search so
 * the grid shows the saved values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using slf4net;

using Evdevio.Common;
using Evdevio.Config;
using Evdevio.Data;
using Evdevio.Data.Model;
using Evdevio.Record;
using Evdevio.Dialog;
using Evdevio.Message.Internal;

namespace Evdevio.View
{
    public partial class UcCustomerInfo : UserControl, IEventHandler
    {
        /// <summary>
        /// Shared by all instances; it records the exception when a search fails.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(UcCustomerInfo));

        /// <summary>
        /// Gets the status text after each search: an INFO count when patients were found, a WARN
        /// message otherwise.
        /// </summary>
        private IViewInform viewInfom;

        /// <summary>
        /// Becomes the grid's data source in the constructor, replacing the one the designer code
        /// bound, and holds the list that each search replaces.
        /// </summary>
        private BindingSource CustomerRecordBindigSource;

        //기본 생성자
        public UcCustomerInfo(IViewInform viewInfom) {

            // Must run first, since it creates dgvCustomerInfo and tbName, which the lines below
            // use.
            InitializeComponent();

            this.viewInfom = viewInfom;

            //바인딩 소스 세팅
            this.CustomerRecordBindigSource = new BindingSource();
            // Because the source holds a BindingList, Add on the BindingSource appends
            // CustomerRecord rows. The grid shows them only through its designer columns, since
            // column generation is turned off there.
            this.CustomerRecordBindigSource.DataSource = new CustomerRecordBinding();
            dgvCustomerInfo.DataSource = CustomerRecordBindigSource;

            tbName.Focus();
        }

        //조회 버튼 선언
        private void btnSearch_Click(object sender, EventArgs e) {
            fillDateGrid();
        }

        //조회 함수 
        private List<Customer> searchCustomer(string name) {
            // Stays null when the call throws, so fillDateGrid treats a failed search like an
            // empty one and shows the "not found" warning after the error box.
            List<Customer> customerList = null;

            try {
                // The query reads tbName.Text and passes empty strings for the other two criteria.
                customerList = new DataClient().FindCustomerByInfo(tbName.Text, String.Empty, String.Empty);
            }
            catch (System.Exception ex) {
                MessageBox.Show("환자정보 검색 중에 에러가 발생하였습니다.\r\n데이터 PC가 기동중인지 확인부탁드립니다.", "변경저장 에러", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _logger.Error(ex, "[searchCustomer] 환자정보검색 에러 발생");
            }

            return customerList;
        }

        //그리드 세팅
        private void fillDateGrid() {
            // Only null or empty text is rejected; text of spaces alone still goes to the search.
            if (String.IsNullOrEmpty(tbName.Text)) {
                MessageBox.Show("검색할 환자명을 입력하여주세요.", "환자명 입력필요", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbName.Focus();
                return;
            }

            // Swapping in a new list clears the old rows before searching, so a failed or empty
            // search leaves the grid empty.
            this.CustomerRecordBindigSource.DataSource = new CustomerRecordBinding();

            List<Customer> customerList = searchCustomer(tbName.Text);
            if (customerList != null && customerList.Count() > 0) {
                viewInfom.displayInformation(this, ViewInformLevel.INFO, "총 " + customerList.Count() + "명의 환자가 검색되었습니다.");

                foreach (Customer customer in customerList) {
                    this.CustomerRecordBindigSource.Add(convertModelToCustomerRecord(customer));
                }

                dgvCustomerInfo.Focus();
            }
            else {
                viewInfom.displayInformation(this, ViewInformLevel.WARN, this.tbName.Text + "라는 이름을 가진 환자는 존재하지 않습니다.");
                tbName.Focus();
            }
        }

        //선택된 row를 체크해주는 함수
        private CustomerRecord checkRowSelected() {
            // The grid allows one selected row at a time and selects whole rows, so index 0 is the
            // only row that can be picked.
            DataGridViewSelectedRowCollection selectRows = dgvCustomerInfo.SelectedRows;
            if (selectRows == null || selectRows.Count == 0) {
                MessageBox.Show("목록에서 환자를 선택해주세요", "환자 선택요청", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            CustomerRecord record = (CustomerRecord)selectRows[0].DataBoundItem;

            return record;
        }

        //CustomerRecord를 Customer모델로 바꾸어준다.
        private Customer convertCustomerRecordToModel(CustomerRecord record) {
            // Only these fields are copied back; Gender, Birthday and the three display flags
            // exist only on the record.
            Customer customer = new Customer();

            customer.CustomerId = record.CustomerId;
            customer.Name = record.Name;
            customer.BirthDate = record.BirthDate;
            customer.RestrictServices = record.LimitedServiceCode;
            customer.Memo = record.Memo;
            customer.GenderCode = record.GenderCode;
            customer.LatestVisitDate = record.LatestVisitDate;

            return customer;
        }

        //Customer모델을 CustomerRecord로 바꾸어준다.
        private CustomerRecord convertModelToCustomerRecord(Customer customer) {
            CustomerRecord record = new CustomerRecord();

            record.CustomerId = customer.CustomerId;
            record.Name = customer.Name;
            record.GenderCode = customer.GenderCode;
            record.LatestVisitDate = customer.LatestVisitDate;

            // Gender comes from the parity of GenderCode: "2" gives 2 % 2 == 0, so 여성, and "1"
            // gives 남성. Int32.Parse throws when the code is not numeric.
            if (Int32.Parse(customer.GenderCode) % 2 == 0) {
                record.Gender = "여성";
            }
            else {
                record.Gender = "남성";
            }

            // Dashes go after the year and then after the month: "19800101" becomes "1980-0101",
            // then "1980-01-01".
            record.Birthday = Evdevio.Entity.Customer.IdentifyFullYearBirthday(customer.GenderCode, customer.BirthDate).Insert(4, "-").Insert(7, "-");
            record.BirthDate = customer.BirthDate;

            record.Memo = customer.Memo;

            record.LimitedServiceCode = customer.RestrictServices;

            // Each flag starts as "예" when the configured services include a matching code,
            // otherwise "해당없음". The loop below can only turn an "예" into "아니오".
            string[] services = HNConfigManager.Instance.GetServiceSetting().AvailableServices;


            //약봉투 서비스 
            if (services.Contains("DTS_ENVL")) {
                record.DrugEnvlGuideBlockFlag = "예";
            }
            else {
                record.DrugEnvlGuideBlockFlag = "해당없음";
            }

            //복약지도서
            if (services.Contains("DTS_A4") || services.Contains("DTS_B5")) {
                record.DrugPaperGuideBlockFlag = "예";
            }
            else {
                record.DrugPaperGuideBlockFlag = "해당없음";
            }

            //건강콘텐츠
            if (services.Contains("HNS_A4") || services.Contains("HNS_B5")) {
                record.HealthContentBlockFlag = "예";
            }
            else {
                record.HealthContentBlockFlag = "해당없음";
            }

            // LimitedServiceCode is split on commas without trimming, so a code only counts when
            // it matches exactly. Example: services {DTS_ENVL, HNS_A4} and limited
            // "DTS_ENVL,DTS_B5" give envelope "아니오", paper "해당없음" (no paper service is offered)
            // and health "예".
            if (!string.IsNullOrEmpty(record.LimitedServiceCode)) {//Limited Service 값이 존재하면

                //서비스 한건별로
                foreach (string service in new List<string>(record.LimitedServiceCode.Split(','))) {

                    //약봉투 제공이 차단되어있는경우
                    if (services.Contains("DTS_ENVL") && service.Equals("DTS_ENVL")) {
                        record.DrugEnvlGuideBlockFlag = "아니오";
                    }

                    //약복용지도서 제공이 차단되어있는경우
                    if (services.Contains("DTS_A4") || services.Contains("DTS_B5")) {
                        if (service.Equals("DTS_A4") || service.Equals("DTS_B5")) {
                            record.DrugPaperGuideBlockFlag = "아니오";
                            // A paper code cannot match an HNS code, so the health check is
                            // skipped for this entry.
                            continue;
                        }
                    }

                    //헬스네비 제공이 차단되어있는경우
                    if (services.Contains("HNS_A4") || services.Contains("HNS_B5")) {
                        if (service.Equals("HNS_A4") || service.Equals("HNS_B5")) {
                            record.HealthContentBlockFlag = "아니오";
                        }
                    }
                }
            }

            return record;
        }

        //서비스 설정 버튼 클릭시
        private void btnServiceBlocking_Click(object sender, EventArgs e) {
            openCustomerServiceRestrictForm();
        }

        // 서비스 설정 버튼 클릭시 혹은 단축키 F3 동작시
        private void openCustomerServiceRestrictForm() {
            CustomerRecord record = checkRowSelected();
            // checkRowSelected has already told the user to pick a row.
            if (null == record) return;

            FrmCustomerSetting customerSettingForm = new FrmCustomerSetting(convertCustomerRecordToModel(record));

            // A dialog whose DialogResult is already Abort right after it is built is closed
            // without being shown.
            if (customerSettingForm.DialogResult != DialogResult.Abort) {
                customerSettingForm.ShowDialog();
                customerSettingForm.Dispose();

                //ok버튼을 누른경우
                if (customerSettingForm.DialogResult == DialogResult.OK) {
                    // Reruns the search with the current text of the name box, so the edited
                    // patient's row is rebuilt from fresh data.
                    this.fillDateGrid();
                }
            }
            else {
                customerSettingForm.Close();
            }

        }

        //컨텐츠제공이력 버튼 클릭시
        private void subMenuBtnViewContentHistory_Click(object sender, EventArgs e) {
            openContentHistoryForm();
        }

        //컨텐츠 제공이력 폼을 여는 함수
        private void openContentHistoryForm() {
            CustomerRecord record = checkRowSelected();
            if (null == record) return;

            // Unlike the settings dialog, this one is shown without first checking its
            // DialogResult.
            FrmContentSupplyHistory contentHistoryForm = new FrmContentSupplyHistory(convertCustomerRecordToModel(record));
            contentHistoryForm.ShowDialog();
            contentHistoryForm.Dispose();
        }

        /// <summary>
        /// Enter runs the same path as the search button.
        /// </summary>
        private void tbName_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                //검색버튼 누르는거랑 완전동일
                fillDateGrid();
            }
        }

        //그리드컨트롤 키보드처리
        private void dgvCustomerInfo_KeyPress(object sender, KeyPressEventArgs e) {
            // Any key that produces a character opens the settings dialog for the selected row.
            // With no row selected nothing happens, and no warning box is shown.
            DataGridViewSelectedRowCollection selectRows = dgvCustomerInfo.SelectedRows;
            if (selectRows != null && selectRows.Count > 0) {//선택된 row가 존재하면
                FrmCustomerSetting customerSettingForm = new FrmCustomerSetting(convertCustomerRecordToModel((CustomerRecord)(selectRows[0].DataBoundItem)));

                if (customerSettingForm.DialogResult != DialogResult.Abort) {
                    customerSettingForm.ShowDialog();
                    customerSettingForm.Dispose();

                    //ok버튼을 누른경우
                    if (customerSettingForm.DialogResult == DialogResult.OK) {
                        this.fillDateGrid();
                    }
                }
                else {
                    customerSettingForm.Close();
                }
            }
        }

        //바인딩 리스트 정의
        class CustomerRecordBinding : BindingList<CustomerRecord> { }

        #region IEventHandler 멤버

        /// <summary>
        /// The host forwards key presses here; only F3 and F6 act, and both go through
        /// checkRowSelected first.
        /// </summary>
        public void HandleKeyPress(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.F3) {            //3번 서비스설정아이템 호출
                this.openCustomerServiceRestrictForm();
            }
            else if (e.KeyCode == Keys.F6) {
                //6번 컨텐츠 이력아이템 호출
                this.openContentHistoryForm();
            }
        }

        /// <summary>
        /// Internal messages and hourly events are accepted and ignored.
        /// </summary>
        public void InternalMessageHandle(InternalMessage message) { }

        public void HoulyScheduledEventHandle() { }

        #endregion
    }
}
