/*
 * Drives pelmerel's pages through their real controls inside a PelmerelUi, with the service and
 * data servers started and pelmerel's config written before each test. Messages are fed in through
 * InternalMessageAgent.Broadcast, and data is prepared through DataClient, PharmHttpAgent or the
 * broker. Each test waits with PumpUntil or Pump for the UI to catch up before asserting. Dialogs
 * opened by a button are answered by handlers registered with ui.Driver.On before the click, and
 * message boxes are collected in ui.Driver.MessageBoxes in the order they appear. Tests that
 * change server or config state put it back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdevio.Args;
using Evdevio.Config;
using Evdevio.Custom;
using Evdevio.Data;
using Evdevio.Data.Model;
using Evdevio.Dialog;
using Evdevio.Global;
using Evdevio.Message.Agent;
using Evdevio.Message.Internal;
using Evdevio.Message.Service;
using Evdevio.Record;
using Evdevio.Types;
using Evdevio.Update;
using Evdevio.Update.Assem;
using Evdevio.View;
using Evdevio.Worker;
using Xunit;
using static Evdevio.Tests.PelmerelUi;

namespace Evdevio.Tests
{
    /// <summary>
    /// pelmerel's pages as MainForm joins them, driven through their controls, with the data server
    /// and the stand-in service server on this machine. Dialogs and message boxes are answered by
    /// the ModalDriver of each PelmerelUi.
    /// </summary>
    [Collection("ports")]
    public class PelmerelPageTests
    {
        public PelmerelPageTests()
        {
            TestHome.StartStandIn();
            TestHome.StartDataServer();
            PelHome.WriteConfig();
        }

        /// <summary>
        /// Wraps a body in an internal message with the given id, in the form Broadcast sends.
        /// </summary>
        private static InternalMessage Message(string messageId, object body)
        {
            return new InternalMessage(messageId) { MessageBody = body };
        }

        [Fact]
        public void AServiceResultMessageFillsThePresentListAndIsStored()
        {
            string name = PelHome.Unique("현황");
            // A successful service with sequence 7 that requested DTS_A4 and HNS_A4 but supplied
            // only DTS_A4, for a patient restricted from HNS_A4.
            ServiceProcessNotyMsg noty = new ServiceProcessNotyMsg
            {
                ServiceRequestTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ServiceResult = "S", ServiceDay = 261213, ServiceSequence = 7,
                RequestServiceTypeList = new List<string> { "DTS_A4", "HNS_A4" }, SupplyServiceTypeList = new List<string> { "DTS_A4" },
                Customer = new Entity.Customer { Name = name, BirthDate = "800102", GenderCode = "1", CustomerId = 77, RestrictServices = new List<string> { "HNS_A4" } },
                Doctor = new Entity.Doctor { DoctorName = "박의사", HospitalName = "예시의원", HospitalOrgCode = "31200011", DoctorLicenseNo = "12345" },
                SupplyContent = new ContentPrividingHistory { contentTitle = "고혈압과 싱겁게 먹기", contentCategory = "생활습관" },
                BriefPrescription = new BriefPrescription { rcptNo = "R-1", issuNo = "2026121300001" },
                DrugList = new List<DrugUsageInfo>()
            };

            using (PelmerelUi ui = new PelmerelUi())
            {
                UcServicePresent page = ui.ShowPage<UcServicePresent>("서비스제공현황");
                DataGridView grid = Find<DataGridView>(page, "dgvServicePresent");

                InternalMessageAgent.Broadcast(Message(InternalMessage.MSG_ID_RPT_SVC_PRC, noty));
                // The newest record is the grid's first row, so finding this name at index 0 means
                // the message has been handled.
                PumpUntil(() => grid.Rows.Count > 0 && Rows<ServicePresentRecord>(grid)[0].CustomerName == name);

                ServicePresentRecord shown = Rows<ServicePresentRecord>(grid)[0];
                // The page turns codes into display text: result "S" becomes "성공", birth day
                // 800102 is shown as 19800102, and the restricted and supplied service codes
                // become their service names.
                Assert.Equal("성공", shown.ServiceResult);
                Assert.Equal("19800102", shown.CustomerBirthday);
                Assert.Equal("헬스네비 컨텐츠 서비스", shown.CustomerLimitedServiceNames);
                Assert.Equal("헬스네비 용지복약안내 서비스", shown.SupplyServiceTypeNames);
                Assert.Equal("고혈압과 싱겁게 먹기", shown.ContentTitle);
            }

            // The record is also written to a per-day file named with a yyMMdd suffix, and kept in
            // the record manager's working records.
            string recordFile = Path.Combine(AppDirectoryManager.Instance.RecordDir, "hn_service_record." + DateTime.Now.ToString("yyMMdd"));
            Assert.Contains(name, File.ReadAllText(recordFile));
            ServicePresentRecord stored = ServiceRecordManager.Instance.GetWorkingRecords().Single(r => r.CustomerName == name);
            Assert.Equal(7, stored.ServiceSequence);
            Assert.Equal("예시의원", stored.HospitalName);
        }

        [Fact]
        public void AStoredServiceIsReprintedAndAFailureShowsTheServersReason()
        {
            string name = PelHome.Unique("재출력");
            TestHome.KeepPrinterBusy();

            using (PelmerelUi ui = new PelmerelUi())
            {
                HNServiceSetting setting = HNConfigManager.Instance.GetServiceSetting();
                setting.AvailableServices = new[] { "DTS_A4" };
                // One real service through the broker, with only DTS_A4 available, puts a record
                // on the page to reprint.
                Assert.Equal("S", BrokerTests.Request(BrokerTests.NewPrescription(name)).serviceResult);

                UcServicePresent page = ui.ShowPage<UcServicePresent>("서비스제공현황");
                DataGridView grid = Find<DataGridView>(page, "dgvServicePresent");
                PumpUntil(() => Rows<ServicePresentRecord>(grid).Any(r => r.CustomerName == name));

                List<PharmServiceResult> results = new List<PharmServiceResult>();
                // The handler clicks reprint, keeps the dialog's result and closes the dialog with
                // Cancel; it serves both reprints below, so results ends with two entries.
                ui.Driver.On<FrmReprinting>(dialog =>
                {
                    ButtonByText(dialog, "재출력").PerformClick();
                    results.Add(dialog.PharmServiceResult);
                    dialog.DialogResult = DialogResult.Cancel;
                });
                // The record of this service is selected so the reprint button acts on it.
                Select(grid, Rows<ServicePresentRecord>(grid).FindIndex(r => r.CustomerName == name));
                Find<Button>(page, "btnReprint").PerformClick();

                // B5 paper: the pharmacy's plan holds A4 products only, so the server refuses.
                setting.PrintPaperSize = "B5";
                // The second reprint goes out with B5 paper and DTS_B5 as the only service, which
                // the server refuses with the reason checked below.
                setting.AvailableServices = new[] { "DTS_B5" };
                Find<Button>(page, "btnReprint").PerformClick();

                // Each reprint shows one message box, in click order: success, then failure.
                Assert.Equal(new[] { "재출력 완료", "재출력 실패" }, ui.Driver.MessageBoxes);
                Assert.Equal("S", results[0].serviceResult);
                Assert.Equal("none of the requested services is in the price plan", results[1].reasonDescription);
            }
        }

        [Fact]
        public void AServiceStoppedOnTheServerIsShownAsHeldAndStored()
        {
            // The server's service control, as its operator stops a service of the pharmacy's plan.
            System.Action<string> control = operation => Assert.Equal("00", new PharmHttpAgent().SendServiceControlRequest(new ServiceControlRequest
            {
                serviceId = 1001, servicePassword = PelHome.Password,
                serviceControlItemList = new List<ServiceControlItem> { new ServiceControlItem { serviceType = "HNS_A4", operation = operation } }
            }).serviceControlItemList.Single().handleResultCode);
            control("STOP");
            try
            {
                using (PelmerelUi ui = new PelmerelUi())
                {
                    // The bar shows the held state once pelmerel has learned of the stop from the
                    // server.
                    PumpUntil(() => All(ui.Bar).OfType<Label>().Any(l => l.Text == "서비스 일시정지 중"));
                    Assert.Contains(ui.Main.Controls.OfType<StatusStrip>().Single().Items.Cast<ToolStripItem>(), i => i.Text == "일시정지: 헬스네비 컨텐츠 서비스");
                    // The held service is also kept in the local service setting.
                    Assert.Equal(new[] { "HNS_A4" }, HNConfigManager.Instance.GetServiceSetting().LatestHoldingServices);
                    // This PC is the main data PC: it tells the pharmacy's PCs, itself included.
                    PumpUntil(() => All(ui.Bar).OfType<Label>().Any(l => l.Text == "[헬스네비 서비스 일시정지]다음 서비스가 일시정지 되었습니다: 헬스네비 컨텐츠 서비스"));
                }
            }
            finally
            {
                // Releasing in finally keeps HNS_A4 running on the server for the tests that
                // follow.
                control("RELEASE");
            }
        }

        [Fact]
        public void APatientRestrictionIsSavedThroughTheSettingDialog()
        {
            string name = PelHome.Unique("환자");
            DataClient client = new DataClient();
            // Creates the patient on the data PC with no restriction, so the page first shows the
            // content flag as "예".
            client.GetCustomerServiceData(new Entity.Customer { Name = name, BirthDate = "850317", GenderCode = "2" },
                new Entity.Doctor { DoctorLicenseNo = "1", HospitalOrgCode = "1" }, new List<PrescriptionDrug> { new PrescriptionDrug { drugCode = "A1" } });

            using (PelmerelUi ui = new PelmerelUi())
            {
                UcCustomerInfo page = ui.ShowPage<UcCustomerInfo>("환자정보");
                DataGridView grid = Find<DataGridView>(page, "dgvCustomerInfo");
                Find<TextBox>(page, "tbName").Text = name;
                Find<Button>(page, "btnSearch").PerformClick();
                Assert.Equal("예", Rows<CustomerRecord>(grid).Single().HealthContentBlockFlag);

                // The handler toggles the HNS_A4 button, writes a memo and saves; it is registered
                // before the click that opens the dialog.
                ui.Driver.On<FrmCustomerSetting>(dialog =>
                {
                    ServicePictureButton contents = All(dialog).OfType<ServicePictureButton>().Single(b => b.ServiceCode == "HNS_A4");
                    Find<Button>(contents, "btnToggle").PerformClick();
                    Find<TextBox>(dialog, "tbMemo").Text = "컨텐츠 사양";
                    Find<Button>(dialog, "btnSave").PerformClick();
                });
                Select(grid, 0);
                Find<Button>(page, "btnServiceBlocking").PerformClick();

                Assert.Equal(new[] { "환자서비스 설정 저장 성공" }, ui.Driver.MessageBoxes);
                CustomerRecord shown = Rows<CustomerRecord>(grid).Single();
                // The toggled content flag changes from "예" to "아니오", while the untouched paper
                // guide flag keeps "예".
                Assert.Equal("아니오", shown.HealthContentBlockFlag);
                Assert.Equal("예", shown.DrugPaperGuideBlockFlag);
            }

            Customer saved = client.FindCustomerByInfo(name, "850317", "2").Single();
            // One toggle of the HNS_A4 button restricts both content products, stored as the
            // comma-separated "HNS_A4,HNS_B5".
            Assert.Equal("HNS_A4,HNS_B5", saved.RestrictServices);
            Assert.Equal("컨텐츠 사양", saved.Memo);
        }

        [Fact]
        public void ADoctorRestrictionIsSavedThroughTheSettingDialog()
        {
            string name = PelHome.Unique("의사");
            // The license number reuses the unique part of the name: Substring(2) drops the
            // two-character prefix, so "의사" plus a suffix gives "D" plus that suffix.
            string licenseNo = "D" + name.Substring(2);
            DataClient client = new DataClient();
            // The doctor row is created directly on the data PC with an empty restriction so the
            // page can find it by name.
            Assert.Equal("S", client.UpdateDoctorServiceData(new DoctorRestrictService
            {
                HospitalCode = "H200", DoctorNo = licenseNo, HospitalName = "바른의원", ClinicName = "내과", DoctorName = name, RestrictServices = ""
            }).Result);

            using (PelmerelUi ui = new PelmerelUi())
            {
                UcDoctorServiceSetting page = ui.ShowPage<UcDoctorServiceSetting>("의사서비스설정");
                DataGridView grid = Find<DataGridView>(page, "dgvDoctorService");
                Find<TextBox>(page, "tbName").Text = name;
                Find<Button>(page, "btnSearch").PerformClick();
                Assert.Equal("예", Rows<DoctorServiceRecord>(grid).Single().DrugPaperGuideBlockFlag);

                ui.Driver.On<FrmDoctorServiceSetting>(dialog =>
                {
                    ServicePictureButton paper = All(dialog).OfType<ServicePictureButton>().Single(b => b.ServiceCode == "DTS_A4");
                    Find<Button>(paper, "btnToggle").PerformClick();
                    Find<Button>(dialog, "btnSave").PerformClick();
                });
                Select(grid, 0);
                Find<Button>(page, "btnServiceBlocking").PerformClick();

                Assert.Equal(new[] { "의사서비스제한설정 저장 성공" }, ui.Driver.MessageBoxes);
                DoctorServiceRecord shown = Rows<DoctorServiceRecord>(grid).Single();
                Assert.Equal("아니오", shown.DrugPaperGuideBlockFlag);
                Assert.Equal("예", shown.HealthContentBlockFlag);
            }

            // As with patients, toggling DTS_A4 stores both paper sizes, "DTS_A4,DTS_B5".
            Assert.Equal("DTS_A4,DTS_B5", client.FindDoctorServiceByPKs("H200", licenseNo).RestrictServices);
        }

        [Fact]
        public void APharmacistIsAddedEditedAndDeleted()
        {
            string name = PelHome.Unique("약사");

            using (PelmerelUi ui = new PelmerelUi())
            {
                UcPharmacistInfo page = ui.ShowPage<UcPharmacistInfo>("조제약사정보");
                DataGridView grid = Find<DataGridView>(page, "dgvPharmacistInfo");

                // The add dialog's first text box takes the name; no alias is entered, so the new
                // row's alias is null.
                ui.Driver.On<FrmPharmacistInfo>(dialog =>
                {
                    dialog.Controls.OfType<TextBox>().First().Text = name;
                    ButtonByText(dialog, "저장").PerformClick();
                });
                Find<Button>(page, "btnOpenAddPopup").PerformClick();
                Assert.Null(Rows<Pharmacist>(grid).Single(p => p.Name == name).AliasName);

                // A double click on the row opens the same dialog for editing.
                ui.Driver.On<FrmPharmacistInfo>(dialog =>
                {
                    // In the edit dialog the last text box takes the alias.
                    dialog.Controls.OfType<TextBox>().Last().Text = "별칭약사";
                    ButtonByText(dialog, "저장").PerformClick();
                });
                Select(grid, Rows<Pharmacist>(grid).FindIndex(p => p.Name == name));
                // OnDoubleClick is protected, so it is invoked by reflection to raise the grid's
                // DoubleClick as a user's double click would.
                typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { EventArgs.Empty });
                Assert.Equal("별칭약사", Rows<Pharmacist>(grid).Single(p => p.Name == name).AliasName);

                Select(grid, Rows<Pharmacist>(grid).FindIndex(p => p.Name == name));
                Find<Button>(page, "btnDeletePharmacist").PerformClick();
                Assert.DoesNotContain(Rows<Pharmacist>(grid), p => p.Name == name);

                // Two save messages, then the delete confirmation, then the delete success; the
                // driver must have met no dialog it had no handler for.
                Assert.Equal(new[] { "조제약사 정보 저장 성공", "조제약사 정보 저장 성공", "의사정보 삭제 확인", "조제약사 정보 삭제 성공" }, ui.Driver.MessageBoxes);
                Assert.Empty(ui.Driver.Unexpected);
            }
            // The deletion reached the data PC as well, where the lookup now returns null.
            Assert.Null(new DataClient().FindPharmacistsByName(name));
        }

        [Fact]
        public void NoticesAreListedStoredAndFilteredByType()
        {
            string customerTitle = PelHome.Unique("환자설정");
            string errorTitle = PelHome.Unique("서비스오류");

            using (PelmerelUi ui = new PelmerelUi())
            {
                UcInternalNotice page = ui.ShowPage<UcInternalNotice>("내부알림");
                DataGridView grid = Find<DataGridView>(page, "dgvNoticePresent");
                ComboBox noticeType = Find<ComboBox>(page, "cmbBoxNoticeType");

                // Two notices of different types, each sent under its own message id: a customer
                // notice first and a service error second.
                InternalMessageAgent.Broadcast(Message(InternalMessage.MSG_ID_RPT_PHM_NTC, new PharmInternalNoticeMsg
                {
                    NoticeType = PharmInternalNoticeType.NTC_TP_CUS, NoticeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), NoticeTitle = customerTitle, NoticeContent = "약봉투복약안내 제한"
                }));
                InternalMessageAgent.Broadcast(Message(InternalMessage.MSG_ID_RPT_SVC_ERR, new PharmInternalNoticeMsg
                {
                    NoticeType = PharmInternalNoticeType.NTC_TP_ERR, NoticeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), NoticeTitle = errorTitle, NoticeContent = "서버 응답 없음"
                }));
                PumpUntil(() => Rows<InternalNoticeRecord>(grid).Any(r => r.NoticeTitle == errorTitle));

                // The newest notice is listed first, so the error title comes before the customer
                // title.
                Assert.Equal(new[] { errorTitle, customerTitle }, Rows<InternalNoticeRecord>(grid).Take(2).Select(r => r.NoticeTitle));
                // The status text shows the latest notice as its title in brackets followed by its
                // content.
                Assert.Contains("[" + errorTitle + "]서버 응답 없음", ui.StatusText);
                List<InternalNoticeRecord> stored = NoticeRecordManager.Instance.GetAllNotice();
                Assert.Equal("ERR", stored.Single(r => r.NoticeTitle == errorTitle).NoticeTypeCode);
                Assert.Equal("CUS", stored.Single(r => r.NoticeTitle == customerTitle).NoticeTypeCode);

                // Choosing the error type in the combo box filters the grid; Pump lets the page
                // handle the change before the rows are read.
                noticeType.SelectedValue = PharmInternalNoticeType.NTC_TP_ERR;
                Pump(50);
                List<InternalNoticeRecord> errors = Rows<InternalNoticeRecord>(grid);
                Assert.All(errors, r => Assert.Equal("ERR", r.NoticeTypeCode));
                Assert.Contains(errors, r => r.NoticeTitle == errorTitle);

                // The "ALL" value brings the customer notice back into the grid.
                noticeType.SelectedValue = "ALL";
                Pump(50);
                Assert.Contains(Rows<InternalNoticeRecord>(grid), r => r.NoticeTitle == customerTitle);
            }
        }

        /// <summary>
        /// Reads the setting the server holds for service 1001, to check what the page uploaded.
        /// </summary>
        private static PharmServiceSetting ServerSetting()
        {
            return new PharmHttpAgent().SendServiceSettingDownloadRequest(new PharmServiceSettingDownloadRequest(1001, PelHome.Password)).serviceSetting;
        }

        /// <summary>
        /// Uploads a setting as another PC, with the envelope service only, so the values the page
        /// saves afterwards must replace it on the server.
        /// </summary>
        private static void UploadDirectly(string printerName, int storeDays)
        {
            Assert.Equal("S", new PharmHttpAgent().SendServiceSettingUploadRequest(new PharmServiceSettingUploadRequest
            {
                serviceId = 1001, servicePassword = PelHome.Password, requestPcName = "OTHER-PC",
                serviceSetting = new PharmServiceSetting { availableServices = new[] { "DTS_ENVL" }, printerName = printerName, serviceRecordStoreDays = storeDays }
            }).result);
        }

        /// <summary>Fills the service environment tab: A4 paper guide and contents, no envelope.</summary>
        private static void SaveServiceEnvironment(PelmerelUi ui, string printerName, string storeDays)
        {
            UcServiceSetting page = ui.ShowPage<UcServiceSetting>("서비스환경설정");
            Find<TabControl>(page, "tabServiceSetting").SelectedTab = Find<TabPage>(page, "tabPageServiceEnv");
            Pump(50);
            // A4 paper with paper output, multi-page guides, no envelope, and both the paper guide
            // and contents checked; the save turns this into DTS_A4 and HNS_A4.
            Find<RadioButton>(page, "rbtnA4Paper").Checked = true;
            Find<ComboBox>(page, "cmbPrinterSetting").Text = printerName;
            Find<RadioButton>(page, "rbtnPaper").Checked = true;
            Find<RadioButton>(page, "rbtnMultiPageDts").Checked = true;
            Find<CheckBox>(page, "cbDtsEnvl").Checked = false;
            Find<CheckBox>(page, "cbDtsPrint").Checked = true;
            Find<CheckBox>(page, "cbHnsPrint").Checked = true;
            // The store days are entered as combo text with their unit, e.g. "150일", and saved as
            // the number 150.
            Find<ComboBox>(page, "cmbHistoryStoringDays").Text = storeDays;
            Find<Button>(page, "btnSaveServiceSetting").PerformClick();
        }

        [Fact]
        public void ServiceSettingsAreSavedAndUploaded()
        {
            // BEFORE and 60 are put on the server first, so the checks below show that the page's
            // upload replaced them.
            UploadDirectly("BEFORE", 60);

            using (PelmerelUi ui = new PelmerelUi())
            {
                // An option of the other tab, stored at once, stays through the save.
                Find<CheckBox>(ui.ShowPage<UcServiceSetting>("서비스환경설정"), "cbEpharmFlag").Checked = true;
                SaveServiceEnvironment(ui, "TEST-PRN", "150일");
                Assert.Equal(new[] { "서비스설정정보 저장완료" }, ui.Driver.MessageBoxes);
            }

            HNServiceSetting local = HNConfigManager.Instance.GetServiceSetting();
            Assert.True(local.EPharmProgUseFlag);
            Assert.Equal(new[] { "DTS_A4", "HNS_A4" }, local.AvailableServices);
            Assert.Equal(150, local.ServiceRecordStoreDays);

            PharmServiceSetting uploaded = ServerSetting();
            Assert.Equal(new[] { "DTS_A4", "HNS_A4" }, uploaded.availableServices);
            Assert.Equal("TEST-PRN", uploaded.printerName);
            Assert.Equal(150, uploaded.serviceRecordStoreDays);
            // The uploaded setting also carries the paper size, A4, taken from the paper radio
            // button.
            Assert.Equal("A4", uploaded.printPaperSize);
        }

        [Fact]
        public void ThePageSetupTabShowsTheMarginsAndStoresAChange()
        {
            // The page setup as the wizard's final step leaves it.
            using (Microsoft.Win32.RegistryKey setup = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\PageSetup"))
            {
                // Each margin is stored in inches: 0.166535 inch times 25.4 is 4.23 mm, the text
                // the A4 left margin box must show.
                foreach (string margin in new[] { "margin_left", "margin_right", "margin_top", "margin_bottom" })
                    setup.SetValue(margin, "0.166535");
                setup.SetValue("Print_Background", "yes");
            }

            using (PelmerelUi ui = new PelmerelUi())
            {
                UcServiceSetting page = ui.ShowPage<UcServiceSetting>("서비스환경설정");
                Find<TabControl>(page, "tabServiceSetting").SelectedTab = Find<TabPage>(page, "tabPagePrintLayout");
                Pump(50);
                Assert.Equal("4.23", Find<TextBox>(page, "tbA4LeftMargin").Text);
                // The background check box starts unchecked although the stored value is "yes";
                // checking it below stores "no".
                Assert.False(Find<CheckBox>(page, "cbPrintBackground").Checked);

                // 10 mm is stored as 10 / 25.4 = 0.393701 inch.
                Find<TextBox>(page, "tbA4LeftMargin").Text = "10";
                Find<Button>(page, "btnA4MarginSetting").PerformClick();
                Find<CheckBox>(page, "cbPrintBackground").Checked = true;
                // Only the margin button shows a message box; the check box change is stored
                // without one.
                Assert.Equal(new[] { "서비스 설정 저장" }, ui.Driver.MessageBoxes);
            }

            using (Microsoft.Win32.RegistryKey stored = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\PageSetup"))
            {
                Assert.Equal("0.393701", stored.GetValue("margin_left"));
                Assert.Equal("no", stored.GetValue("Print_Background"));
            }
        }

        [Fact]
        public void TheDataPcStatusFromTheMonitorIsShownInBothWindows()
        {
            using (PelmerelUi ui = new PelmerelUi())
            {
                // The bar's data PC label is found by its "● 데이터 PC" prefix, while the main
                // window's status starts out disconnected.
                Label barStatus = All(ui.Bar).OfType<Label>().Single(l => l.Text.StartsWith("● 데이터 PC"));
                Assert.Equal("데이터 PC: 연결 끊김", ui.DataPcText);

                // The monitor's first ping of the data server comes about eleven seconds after the start.
                PumpUntil(() => ui.DataPcText == "데이터 PC: 연결됨", 20000);
                // The bar label changes along with the main window's text once the monitor reaches
                // the data server.
                Assert.Equal("● 데이터 PC 연결됨", barStatus.Text);
            }
        }

        [Fact]
        public void TheStartsUpdateCheckReachesBothWindows()
        {
            using (PelmerelUi ui = new PelmerelUi())
            {
                // The bar's update button is found by its text and becomes visible once the
                // startup update check has an answer.
                Button barButton = ButtonByText(ui.Bar, "업데이트");

                // The server offers newer programs than the ones installed: the main window asks first.
                PumpUntil(() => barButton.Visible && ui.UpdateDialogs.Count > 0, 30000);
                // UpdateDialogs holds exactly one entry with a positive value, and ButtonByText
                // must find the main window's "업데이트 있음" button.
                Assert.True(ui.UpdateDialogs.Single() > 0);
                ButtonByText(ui.Main, "업데이트 있음");
                Assert.Empty(ui.Driver.MessageBoxes);
            }
        }

        [Fact]
        public void WithTheDataPcDownThePagesReportInsteadOfCrashing()
        {
            // No data server answers at the IPv6 loopback (it listens on IPv4 only): the connection
            // fails and DataClient gets no answer. Nothing leaves this machine.
            PelHome.WriteConfig(dataPcAddress: "::1");
            try
            {
                using (PelmerelUi ui = new PelmerelUi())
                {
                    // All six pages are still built although every data call fails.
                    Assert.Equal(6, All(ui.Main).OfType<UserControl>().Count(c => c.GetType().Namespace == "Evdevio.View"));

                    UcPharmacistInfo pharmacists = ui.ShowPage<UcPharmacistInfo>("조제약사정보");
                    // Opening the pharmacist page cannot load its list: one error box, an empty
                    // grid and a count of 0 in the status text.
                    Assert.Equal(new[] { "약사정보 가져오기 오류" }, ui.Driver.MessageBoxes);
                    Assert.Equal(0, Find<DataGridView>(pharmacists, "dgvPharmacistInfo").Rows.Count);
                    Assert.Contains("총 0명의 조제약사 정보를 가져왔습니다.", ui.StatusText);

                    UcCustomerInfo customers = ui.ShowPage<UcCustomerInfo>("환자정보");
                    Find<TextBox>(customers, "tbName").Text = "김환자";
                    Find<Button>(customers, "btnSearch").PerformClick();
                    // A failed connection adds the search error box; a connection without a reply
                    // returns no list. Both end in the page's not-found warning with an empty grid.
                    Assert.All(ui.Driver.MessageBoxes.Skip(1), caption => Assert.Equal("변경저장 에러", caption));
                    Assert.Contains("김환자라는 이름을 가진 환자는 존재하지 않습니다.", ui.StatusText);
                    Assert.Equal(0, Find<DataGridView>(customers, "dgvCustomerInfo").Rows.Count);
                    Assert.Empty(ui.Driver.Unexpected);
                }
            }
            finally
            {
                // Writing the default config again puts the data PC back at its usual address for
                // the tests that follow.
                PelHome.WriteConfig();
            }
        }
    }
}
