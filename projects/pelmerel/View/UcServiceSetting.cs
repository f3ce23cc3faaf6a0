/*
 * Lets the user look up and save a subscription through a login, edit print and data-PC service
 * settings, and adjust page-setup values kept under the current user's registry key. Every tab
 * reads and writes the shared configuration in HNConfigManager.Instance. The constructor fills the
 * controls from the stored subscription info and service setting. The two save buttons write whole
 * objects back. The option check boxes on the third tab each write one field straight into the
 * stored setting. A tab other than the service info tab can only be used once subscription info is
 * stored, and the subscription save button is enabled only after a successful lookup. Each time a
 * tab is selected, its content is reloaded from the configuration or the registry, so unsaved
 * edits on that tab are lost.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdevio.Config;
using Evdevio.Common;
using Evdevio.Message.Agent;
using Evdevio.Message.Service;
using Evdevio.Message.Internal;
using Evdevio.Properties;
using Evdevio.Message;
using slf4net;
using Evdevio.Const;
using Evdevio.Exception;
using Evdevio.Util;
using Evdevio.Encrypt;
using System.Net;
using Evdevio.Entity;
using System.Threading.Tasks;
using System.Drawing.Printing;

namespace Evdevio.View
{
    public partial class UcServiceSetting : UserControl, IEventHandler, IControlView
    {
        private static readonly new ILogger _logger = LoggerFactory.GetLogger(typeof(UcServiceSetting));

        /// <summary>
        /// Size in pixels of each product picture box. makePictureBox sizes the boxes with these
        /// values and arrangePictureBoxes spaces them with the same width, so the two stay
        /// consistent.
        /// </summary>
        private const int PICTURE_BOX_WIDTH = 85;
        private const int PICTURE_BOX_HEIGHT = 100;

        /// <summary>
        /// Holds the last non-empty header (or footer) read from the registry, so that unchecking
        /// the matching "empty" box can put the value back. When nothing was kept, the handler
        /// deletes the registry value instead.
        /// </summary>
        string tempHeaderValueStore;
        string tempFooterValueStore;

        /// <summary>
        /// Set only by a successful btnGetServiceInfo_Click, which is also the only place that
        /// enables the subscription save button that reads it.
        /// </summary>
        HNSubscriptionInfo hnSubscriptionInfo;
        /// <summary>
        /// Product list from the same authentication reply. It is passed to HNServiceConfig
        /// together with hnSubscriptionInfo when the subscription is saved.
        /// </summary>
        List<PricePlanProduct> evdevioProductList;

        IViewInform viewInfom;

        /// <summary>
        /// Picture boxes shown inside grpBoxProvidngServices, one per subscribed product.
        /// fillSubscriptionInfo disposes them and builds a new set on every call.
        /// </summary>
        PictureBox[] servicePictureBoxs;

        public UcServiceSetting(IViewInform viewInfom)
        {
            // InitializeComponent must run before InitializeView, because InitializeView reads and
            // fills the designer-created controls.
            InitializeComponent();

            this.viewInfom = viewInfom;
            InitializeView();
        }

        private void InitializeView()
        {
            // A stored subscription whose DtsEnvlServiceWay is still empty gets it by
            // re-authenticating with the stored credentials. Later code branches on that value to
            // decide whether the envelope printer is chosen on this form. A failure is only
            // logged, so the view still opens with the value empty.
            if (HNConfigManager.Instance.GetSubscriptionInfo() != null && string.IsNullOrEmpty(HNConfigManager.Instance.GetSubscriptionInfo().DtsEnvlServiceWay))
            {
                try
                {
                    getDtsEnvlPrintWayFromServer();
                }
                catch (System.Exception ex)
                {
                    _logger.Error(ex, "[Method]InitializeView - getDtsEnvlPrintWayFromServer Exception ");
                }
            }

            // displayView fills everything from the configuration before the save button is
            // disabled below.
            displayView();

            // Subscription save stays disabled until a lookup succeeds, so a save always has a
            // fetched hnSubscriptionInfo to write.
            btnSaveSubscriptionInfo.Enabled = false;
        }

        public void displayView()
        {
            // The printer combos and the data PC combo are filled before fillServiceSetting runs,
            // because fillServiceSetting selects stored printer names and the stored main PC among
            // their items.
            initPrinterSettingCombo();
            initDataComputerCombo();
            initServiceHistoryStoringDaysCombo();

            // These radio texts are set again at runtime, so they override the designer text.
            // rbtnEnvelop's label in particular differs from the designer's.
            rbtnEnvelop.Text = "봉투형식(A4,B5)";
            rbtnPaper.Text = "일반복사용지";
            rbtnSinglePageDts.Text = "약물 축약 인쇄 (약물이 7개 까지만 인쇄 될 수 있음)";
            rbtnMultiPageDts.Text = "모두 인쇄 (여러장 인쇄될 수 있음)";
            rbtnDtsPriorPrint.Text = "약물 우선 인쇄 (컨텐츠 미출력 될 수 있음)";

            if (HNConfigManager.Instance.GetSubscriptionInfo() != null)
            {
                fillSubscriptionInfo(HNConfigManager.Instance.GetSubscriptionInfo());
                // This can only enable the B5 radio and never disables it.
                controlPrintPaperRadioButton(HNConfigManager.Instance.GetSubscriptionInfo());
            }

            if (HNConfigManager.Instance.GetServiceSetting() != null)
            {
                // Passing true also loads the third-tab options (limit notice, image printing,
                // e-pharm flag, orientation).
                fillServiceSetting(HNConfigManager.Instance.GetServiceSetting(), true);
            }

            // Replaces the default group box frame of gbDrugEnv with an orange-red border and
            // caption.
            this.gbDrugEnv.Paint += new PaintEventHandler(GbDrugEnv_Paint);

        }

        private void GbDrugEnv_Paint(object sender, PaintEventArgs e)
        {
            GroupBox g = (GroupBox)sender;
            // DrawGroupBox clears the surface again with this control's BackColor, so that colour
            // is the one that stays visible.
            e.Graphics.Clear(System.Drawing.SystemColors.Control);
            DrawGroupBox(g, e.Graphics, Color.OrangeRed, Color.OrangeRed);
        }

        #region GroupBox 경계선 그린 후 텍스트 최상단에 표시
        /// <summary>
        /// GroupBox 경계선 그린 후 텍스트 최상단에 표시
        /// </summary>
        /// <param name="box"></param>
        /// <param name="g"></param>
        /// <param name="textColor"></param>
        /// <param name="borderColor"></param>
        private void DrawGroupBox(GroupBox box, Graphics g, Color textColor, Color borderColor)
        {
            if (box != null)
            {
                // The frame rectangle starts half the caption height below the top, so the top
                // border runs through the middle of the caption. For example, a 16-pixel-high
                // caption puts rect.Y at 8. The top border is drawn in two pieces with a gap from
                // Padding.Left to Padding.Left plus the measured text width, which is where the
                // caption is drawn.
                Brush textBrush = new SolidBrush(textColor);
                Brush borderBrush = new SolidBrush(borderColor);
                Pen borderPen = new Pen(borderBrush);
                SizeF strSize = g.MeasureString(box.Text, box.Font);
                Rectangle rect = new Rectangle(box.ClientRectangle.X,
                                               box.ClientRectangle.Y + (int)(strSize.Height / 2),
                                               box.ClientRectangle.Width - 1,
                                               box.ClientRectangle.Height - (int)(strSize.Height / 2) - 1);

                // Clear text and border
                g.Clear(this.BackColor);

                // Draw text
                g.DrawString(box.Text, box.Font, textBrush, box.Padding.Left, 0);

                // Drawing Border
                //Left
                g.DrawLine(borderPen, rect.Location, new Point(rect.X, rect.Y + rect.Height));
                //Right
                g.DrawLine(borderPen, new Point(rect.X + rect.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y + rect.Height));
                //Bottom
                g.DrawLine(borderPen, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y + rect.Height));
                //Top1
                g.DrawLine(borderPen, new Point(rect.X, rect.Y), new Point(rect.X + box.Padding.Left, rect.Y));
                //Top2
                g.DrawLine(borderPen, new Point(rect.X + box.Padding.Left + (int)(strSize.Width), rect.Y), new Point(rect.X + rect.Width, rect.Y));
            }
        }
        #endregion

        private void fillSubscriptionInfo(HNSubscriptionInfo subscriptionInfo)
        {
            tbLoginId.Text = subscriptionInfo.LoginId;
            // The stored password is encrypted. DecryptPassword also takes the login id and
            // service id, so those must match the values that were used when the password was
            // encrypted.
            tbLoginPassword.Text = PasswordEncryptor.DecryptPassword(subscriptionInfo.LoginId, subscriptionInfo.ServiceId, subscriptionInfo.LoginPassword);

            tbServiceId.Text = subscriptionInfo.ServiceId;
            tbSubscribeProductName.Text = subscriptionInfo.PricePlanName;
            tbSubscribeDate.Text = subscriptionInfo.PricePlanApplyDate;
            tbSubscribeProductDesc.Text = subscriptionInfo.PricePlanDesc;

            // Disposing the old boxes also removes them from the group box before the new set is
            // added.
            if (servicePictureBoxs != null)
            {
                if (servicePictureBoxs.Length > 0)
                {
                    foreach (PictureBox svcBox in servicePictureBoxs)
                    {
                        svcBox.Dispose();
                    }
                }
            }

            // The array is sized for every product. Codes containing "DTS_ENVL" are held back and
            // added last, so that picture ends up rightmost. For example, [DTS_A4, DTS_ENVL,
            // HNS_A4] yields boxes DTS_A4, HNS_A4, DTS_ENVL. If several codes contain DTS_ENVL,
            // only the last one gets a box.
            servicePictureBoxs = new PictureBox[subscriptionInfo.PricePlanProductList.Count()];

            int idxForNew = 0;
            string isDtsEnvlCode = null;
            for (int i = 0; i < subscriptionInfo.PricePlanProductList.Count(); i++)
            {
                if (!subscriptionInfo.PricePlanProductList[i].productCode.Contains("DTS_ENVL"))
                {
                    servicePictureBoxs[idxForNew] = makePictureBox(grpBoxProvidngServices, subscriptionInfo.PricePlanProductList[i].productCode);
                    idxForNew++;
                }
                else
                {
                    isDtsEnvlCode = subscriptionInfo.PricePlanProductList[i].productCode;
                }
            }

            if (isDtsEnvlCode != null)
            {
                servicePictureBoxs[idxForNew] = makePictureBox(grpBoxProvidngServices, isDtsEnvlCode);
                idxForNew++;
            }
            // Trims the unused trailing slots left when more than one code contains DTS_ENVL. This
            // keeps null entries out of arrangePictureBoxes.
            Array.Resize(ref servicePictureBoxs, idxForNew);

            arrangePictureBoxes(grpBoxProvidngServices, servicePictureBoxs);
        }

        private void controlPrintPaperRadioButton(HNSubscriptionInfo subscriptionInfo)
        {
            // Any product code ending in "B5" enables the B5 paper radio. The radio's enabled
            // state is otherwise left as it was.
            bool isExistB5 = false;
            foreach (PricePlanProduct product in subscriptionInfo.PricePlanProductList)
            {
                if (product.productCode.EndsWith("B5"))
                {
                    isExistB5 = true;
                }
            }

            if (isExistB5)
            {
                this.rbtnB5Paper.Enabled = true;
            }
        }

        /// <summary>
        /// Maps stored setting codes onto the controls; btnSaveServiceSetting writes the same
        /// codes. Only when bOptionChange is true are the third-tab options loaded. The post-save
        /// fill and the remote fetch leave those options untouched.
        /// </summary>
        private void fillServiceSetting(HNServiceSetting serviceSetting, bool bOptionChange = false)
        {
            // A PrintPaperSize other than "A4" or "B5" leaves both paper radios as they were. A
            // null value clears both.
            if (serviceSetting.PrintPaperSize != null)
            {
                if (serviceSetting.PrintPaperSize.Equals("A4"))
                {
                    rbtnA4Paper.Checked = true;
                    // Checking the radio raises radioButtonPaperSize_CheckedChanged only if its
                    // state changes. The explicit call swaps the pictures even when the radio was
                    // already checked.
                    changeServicePicture("A4");
                }
                else if (serviceSetting.PrintPaperSize.Equals("B5"))
                {
                    rbtnB5Paper.Checked = true;
                    changeServicePicture("B5");
                }
            }
            else
            {
                rbtnA4Paper.Checked = false;
                rbtnB5Paper.Checked = false;
            }

            // All three boxes are cleared first so that only the services listed end up checked.
            // Setting cbDtsEnvl also raises cbDtsEnvl_CheckedChanged, which updates the envelope
            // printer note.
            cbDtsPrint.Checked = false;
            cbDtsEnvl.Checked = false;
            cbHnsPrint.Checked = false;

            if (serviceSetting.AvailableServices != null)
            {
                // DTS_ENVL maps to cbDtsEnvl, DTS_A4 or DTS_B5 to cbDtsPrint, and HNS_A4 or HNS_B5
                // to cbHnsPrint. Any other code is ignored.
                foreach (string service in serviceSetting.AvailableServices)
                {
                    if (service.Equals("DTS_ENVL"))
                    {
                        cbDtsEnvl.Checked = true;
                    }
                    else if (service.Equals("DTS_A4") || service.Equals("DTS_B5"))
                    {
                        cbDtsPrint.Checked = true;
                    }
                    else if (service.Equals("HNS_A4") || service.Equals("HNS_B5"))
                    {
                        cbHnsPrint.Checked = true;
                    }
                }
            }

            // initDtsPrinterAccess reads the stored subscription info without a null check, so
            // this call requires subscription info to be stored.
            initDtsPrinterAccess(serviceSetting);

            if (!string.IsNullOrEmpty(serviceSetting.PrintOutputType))
            {
                // "PAPR" selects plain paper. Any other non-empty value selects the envelope; save
                // writes "ENVL" for that case.
                if (serviceSetting.PrintOutputType.Equals("PAPR"))
                {
                    rbtnPaper.Checked = true;
                }
                else
                {
                    rbtnEnvelop.Checked = true;
                }
            }
            else
            {
                rbtnPaper.Checked = false;
                rbtnEnvelop.Checked = false;
            }

            if (!string.IsNullOrEmpty(serviceSetting.SinglePagePrinting))
            {
                // "Y" selects condensed printing and "O" selects drug-priority printing. Any other
                // non-empty value selects print-all; save writes "N" for that case.
                if (serviceSetting.SinglePagePrinting.Equals("Y"))
                {
                    rbtnSinglePageDts.Checked = true;
                }
                else if (serviceSetting.SinglePagePrinting.Equals("O"))
                {
                    rbtnDtsPriorPrint.Checked = true;
                }
                else
                {
                    rbtnMultiPageDts.Checked = true;
                }
            }
            else
            {
                rbtnSinglePageDts.Checked = false;
                rbtnDtsPriorPrint.Checked = false;
                rbtnMultiPageDts.Checked = false;
            }

            // An empty stored name leaves the combo's current selection unchanged.
            if (!string.IsNullOrEmpty(serviceSetting.PrinterName))
            {
                cmbPrinterSetting.SelectedItem = serviceSetting.PrinterName;
            }

            if (!string.IsNullOrEmpty(serviceSetting.EnvlPrinterName))
            {
                cmbDtsEnvlPrinterSetting.SelectedItem = serviceSetting.EnvlPrinterName;
            }

            if (serviceSetting.MainDataPc != null)
            {
                // cmbDataPc only ever shows the stored main PC here. A null MainDataPc leaves
                // whatever the combo already holds.
                cmbDataPc.Items.Clear();
                cmbDataPc.Items.Add(serviceSetting.MainDataPc);
                cmbDataPc.SelectedItem = serviceSetting.MainDataPc;
            }

            if (bOptionChange)
            {
                // Setting these check boxes raises their CheckedChanged handlers, which write the
                // same values straight back to the stored setting.
                cbServiceLimitUnnotice.Checked = serviceSetting.ServiceLimitUnnotice;

                cbDtsImagePrinting.Checked = serviceSetting.DtsEnvlImagePrinting;
                cbEpharmUseFlag.Checked = serviceSetting.EPharmProgUseFlag;

                // The orientation radios can be used only while image printing is on, matching
                // what cbDtsImagePrint_CheckedChanged does when the box is toggled.
                if (cbDtsImagePrinting.Checked)
                {
                    rbtnA5HorizontalPrint.Enabled = true;
                    rbtnA5VerticalPrint.Enabled = true;
                }
                else
                {
                    rbtnA5HorizontalPrint.Enabled = false;
                    rbtnA5VerticalPrint.Enabled = false;
                }

                // Exactly one orientation radio is left checked. Horizontal is chosen whenever
                // DtsEnvlVerticalPrint is false.
                if (serviceSetting.DtsEnvlVerticalPrint)
                {
                    rbtnA5HorizontalPrint.Checked = false;
                    rbtnA5VerticalPrint.Checked = true;
                }
                else
                {
                    rbtnA5HorizontalPrint.Checked = true;
                    rbtnA5VerticalPrint.Checked = false;
                }
            }
        }

        private void initPrinterSettingCombo()
        {
            try
            {
                // Both printer combos are cleared first and then get the same list of installed
                // printers. If enumeration fails, for example when the spooler is not running, the
                // combos stay empty after the error message.
                cmbPrinterSetting.Items.Clear();
                cmbDtsEnvlPrinterSetting.Items.Clear();
                foreach (string printerName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    cmbPrinterSetting.Items.Add(printerName);
                    cmbDtsEnvlPrinterSetting.Items.Add(printerName);
                }
            }
            catch (SystemException ex)
            {
                _logger.Error(ex, "[Method]initPrinterSettingCombo - Thread Exception ");
                MessageBox.Show("시스템에서 프린터 정보를 가져오는데 실패하였습니다.\r\nPrint Spooler가 꺼져 있는지 확인해주세요.", "프린터 정보 가져오기 오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void initDataComputerCombo()
        {
            // Restores the stored main PC into cmbDataPc before the local entries are listed.
            setDataPcInfo();

            cmbMyPcInfo.Items.Clear();
            List<Evdevio.Entity.Computer> computers = WindowsNetUtil.FindLocalComputerNetworkInfo();

            // A single key is computed from the whole list and stamped on every local entry. All
            // entries of this machine therefore share the PcHashKey that btnSaveServiceSetting
            // compares when deciding whether the main data PC changed.
            string pcHashKey = SystemUtil.makeSystemUniqueKey(computers);
            foreach (Evdevio.Entity.Computer pc in computers)
            {
                pc.PcHashKey = pcHashKey;
                cmbMyPcInfo.Items.Add(pc);
            }

            // Preselects the first local entry; this requires FindLocalComputerNetworkInfo to
            // return at least one entry.
            cmbMyPcInfo.SelectedItem = computers[0];
        }

        #region 약봉투 출력 방식 가져오기 
        private void initDtsPrinterAccess(HNServiceSetting serviceSetting)
        {
            // A null DtsEnvlServiceWay counts as empty. Only "PRN" means the envelope printer is
            // chosen on this form. In that case the stored name is put into the combo text;
            // otherwise the note tells the user to set the printer elsewhere.
            if ((HNConfigManager.Instance.GetSubscriptionInfo().DtsEnvlServiceWay ?? "").Equals("PRN"))
            {
                if (!string.IsNullOrEmpty(serviceSetting.EnvlPrinterName))
                {
                    this.cmbDtsEnvlPrinterSetting.Text = serviceSetting.EnvlPrinterName;
                }
            }
            else
            {
                this.lblDtsPrinterNoty.Text = "* 프린터 설정은 개별 약국 프로그램에서 설정해야 합니다";
            }
        }
        #endregion

        private void setDataPcInfo()
        {
            // Does the same as the MainDataPc block in fillServiceSetting, but reads the stored
            // setting directly. This lets the combo show the main PC even before a setting is
            // filled in.
            if (HNConfigManager.Instance.GetServiceSetting() != null)
            {
                if (HNConfigManager.Instance.GetServiceSetting().MainDataPc != null)
                {
                    cmbDataPc.Items.Clear();
                    cmbDataPc.Items.Add(HNConfigManager.Instance.GetServiceSetting().MainDataPc);
                    cmbDataPc.SelectedItem = HNConfigManager.Instance.GetServiceSetting().MainDataPc;
                }
            }
        }

        private void initServiceHistoryStoringDaysCombo()
        {
            // Offers six choices from 30 to 180 days in steps of 30. A stored value is shown by
            // setting Text to the same form the items display, e.g. 90 becomes "90일" and selects
            // that item.
            int[] days = { 30, 60, 90, 120, 150, 180 };
            foreach (int day in days)
            {
                HistoryDaysComboItem historyComboItem = new HistoryDaysComboItem();
                historyComboItem.Text = day.ToString() + "일";
                historyComboItem.value = day;
                cmbHistoryStoringDays.Items.Add(historyComboItem);
            }

            // 세팅값 표현
            int historyDays = 0;
            if (HNConfigManager.Instance.GetServiceSetting() != null)
            {
                historyDays = HNConfigManager.Instance.GetServiceSetting().ServiceRecordStoreDays;
            }

            // A missing setting or a stored 0 falls back to 30 days. A stored value not in the
            // list, such as 45, shows "45일" without selecting any item.
            if (historyDays == 0)
            {
                historyDays = 30;
            }
            this.cmbHistoryStoringDays.Text = historyDays.ToString() + "일";
        }

        private void btnGetServiceInfo_Click(object sender, System.EventArgs e)
        {
            // Both credentials must be non-empty before any request is sent.
            if (string.IsNullOrEmpty(tbLoginId.Text))
            {
                MessageBox.Show("로그인ID를 입력하여주세요.", "로그인ID 입력 필수", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbLoginId.Focus();
                return;
            }

            if (string.IsNullOrEmpty(tbLoginPassword.Text))
            {
                MessageBox.Show("로그인암호를 입력하여주세요.", "로그인암호 입력 필수", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbLoginPassword.Focus();
                return;
            }

            try
            {
                PharmHttpAgent httpAgent = new PharmHttpAgent();

                SubscriptionAuthRequest authReq = new SubscriptionAuthRequest();
                authReq.loginId = tbLoginId.Text;
                authReq.loginPassword = tbLoginPassword.Text;

                SubscriptionAuthResponse authRes = httpAgent.SendSubscriptionAuthRequest(authReq);

                // Result "S" is success. The reply is converted using the plaintext password
                // entered here, and the controls are filled, but nothing is persisted until the
                // save button is pressed.
                if (authRes.result.Equals("S"))
                {
                    hnSubscriptionInfo = HNSubscriptionInfo.convertFromSubscriptionMessage(tbLoginId.Text, tbLoginPassword.Text, authRes);
                    fillSubscriptionInfo(hnSubscriptionInfo);

                    evdevioProductList = authRes.evdevioProductList;

                    MessageBox.Show("헬스네비 서비스 가입정보를 성공적으로 조회하였습니다.\r\n저장버튼을 눌러 처리를 완료하여 주십시오.", "서비스가입정보 조회성공", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    btnSaveSubscriptionInfo.Enabled = true;
                    btnSaveSubscriptionInfo.Focus();
                }
                else
                {
                    // Any other result shows the server's resultDesc and keeps the save button in
                    // its current state.
                    MessageBox.Show("인증에 실패하였습니다.\r\n" + authRes.resultDesc, "인증에러", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbLoginId.Focus();
                }
            }
            catch (PharmWebException pwex)
            {
                // PharmWebException wraps the cause. A WebException is reported as a connection
                // failure with its message, a TaskCanceledException as a timeout, and anything
                // else with a generic text.
                if (pwex.InnerException is WebException)
                {
                    MessageBox.Show("메디링크 서버 접속에 실패하였습니다.\r\n접속에러: " + pwex.InnerException.Message, "메디링크 연동에러", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbLoginId.Focus();
                }
                else if (pwex.InnerException is TaskCanceledException)
                {
                    MessageBox.Show("접속지연으로 메디링크 서버 접속에 실패하였습니다.", "메디링크 연동에러", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbLoginId.Focus();
                }
                else
                {
                    MessageBox.Show("알 수 없는 원인으로 메디링크 서버 접속에 실패하였습니다.", "메디링크 연동에러", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbLoginId.Focus();
                }
            }
            catch
            {
                // Any exception that is not a PharmWebException gets the same generic message.
                MessageBox.Show("알 수 없는 원인으로 메디링크 서버 접속에 실패하였습니다.", "메디링크 연동에러", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbLoginId.Focus();
            }
        }

        private void btnSaveSubscriptionInfo_Click(object sender, System.EventArgs e)
        {
            // Stores the fetched subscription, the existing local service setting (possibly null)
            // and the product list together in one UpdateAll call.
            HNServiceConfig hnConfig = new HNServiceConfig(hnSubscriptionInfo, HNConfigManager.Instance.GetServiceSetting(), evdevioProductList);
            HNConfigManager.Instance.UpdateAll(hnConfig);

            btnSaveSubscriptionInfo.Enabled = false;

            MessageBox.Show("헬스네비 서비스 가입정보를 정상적으로 저장하였습니다.", "서비스가입정보 저장완료", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Only when no local service setting exists yet is one pulled from the server, stored
            // and shown. The third-tab options are not loaded here. An existing local setting is
            // never replaced by the server copy.
            if (HNConfigManager.Instance.GetServiceSetting() == null)
            {
                HNServiceSetting serviceSetting = HNConfigManager.getServiceSettingFromServer();

                if (serviceSetting != null)
                {
                    HNConfigManager.Instance.UpdateServiceSetting(serviceSetting);

                    fillServiceSetting(serviceSetting);
                }
            }
        }

        private void btnSaveServiceSetting_Click(object sender, System.EventArgs e)
        {
            // Builds a new setting from the controls rather than editing the stored one. Fields
            // that this tab does not show are copied from the stored setting further down.
            HNServiceSetting serviceSetting = new HNServiceSetting();
            // Printer, output type and page-mode checks apply only when a paper size is chosen.
            // Without one these fields stay unset, and only DTS_ENVL alone can then pass the
            // checks below.
            if (rbtnA4Paper.Checked || rbtnB5Paper.Checked)
            {
                if (rbtnA4Paper.Checked)
                {
                    serviceSetting.PrintPaperSize = "A4";
                }
                else
                {
                    serviceSetting.PrintPaperSize = "B5";
                }

                if (string.IsNullOrEmpty(cmbPrinterSetting.Text))
                {
                    MessageBox.Show("헬스네비에 서비스를 인쇄를 위해 프린터를 선택하여 주십시오.", "프린터 선택 요청", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbPrinterSetting.Focus();
                    return;
                }
                // Uses the combo text, so a printer name typed by hand is accepted as well.
                serviceSetting.PrinterName = cmbPrinterSetting.Text;

                if (!rbtnEnvelop.Checked && !rbtnPaper.Checked)
                {
                    MessageBox.Show("\"헬스네비에 서비스 용지\"를 선택하여 주십시오.", "인쇄용지형식 선택요청", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    rbtnPaper.Focus();
                    return;
                }

                if (rbtnPaper.Checked)
                {
                    serviceSetting.PrintOutputType = "PAPR";
                }
                else
                {
                    serviceSetting.PrintOutputType = "ENVL";
                }

                if (!rbtnSinglePageDts.Checked && !rbtnMultiPageDts.Checked && !rbtnDtsPriorPrint.Checked)
                {
                    MessageBox.Show("헬스네비 복약안내(A4/B5) \"복약약물이 많은 경우\"\r\n\"모두 인쇄\", \"약물 우선 인쇄\", \"약물 축약 인쇄\" 할지 선택하여 주십시오.", "복약안내인쇄면수 선택요청", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    rbtnMultiPageDts.Focus();
                    return;
                }

                if (rbtnMultiPageDts.Checked)
                {
                    serviceSetting.SinglePagePrinting = "N";
                }
                else if (rbtnDtsPriorPrint.Checked)
                {
                    serviceSetting.SinglePagePrinting = "O";
                }
                else
                {
                    serviceSetting.SinglePagePrinting = "Y";
                }
            }

            // At least one service must be checked, otherwise nothing is saved.
            if (!cbDtsEnvl.Checked && !cbDtsPrint.Checked && !cbHnsPrint.Checked)
            {
                MessageBox.Show("선택하신 서비스가 없습니다.\r\n사용할 서비스를 선택하여 주십시오.", "사용서비스 선택요청", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                rbtnPaper.Focus();
                return;
            }

            // Codes are collected into a comma-separated string and then split. For example,
            // DTS_ENVL plus HNS with B5 gives "DTS_ENVL,HNS_B5,", and after the trailing comma is
            // removed the result is ["DTS_ENVL", "HNS_B5"].
            StringBuilder serviceAvilableSb = new StringBuilder();
            if (cbDtsEnvl.Checked)
            {
                serviceAvilableSb.Append("DTS_ENVL").Append(",");

                if ((HNConfigManager.Instance.GetSubscriptionInfo().DtsEnvlServiceWay ?? "").Equals("PRN"))
                {
                    // When DtsEnvlServiceWay is "PRN", the envelope printer must be picked from
                    // the list, because SelectedItem is read rather than Text. When the way is not
                    // "PRN", EnvlPrinterName stays unset.
                    if (string.IsNullOrEmpty((string)this.cmbDtsEnvlPrinterSetting.SelectedItem))
                    {
                        MessageBox.Show("약봉투(전산봉투) 인쇄를 위해 프린터를 선택하여 주십시오.", "약봉투 프린터 선택 요청", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.cmbDtsEnvlPrinterSetting.Focus();
                        return;
                    }
                    serviceSetting.EnvlPrinterName = (string)this.cmbDtsEnvlPrinterSetting.SelectedItem;
                }
            }

            // DTS and HNS codes carry the paper size, so either box being checked without a paper
            // radio stops the save.
            if (cbDtsPrint.Checked)
            {
                if (rbtnA4Paper.Checked)
                {
                    serviceAvilableSb.Append("DTS_A4").Append(",");
                }
                else if (rbtnB5Paper.Checked)
                {
                    serviceAvilableSb.Append("DTS_B5").Append(",");
                }
                else
                {
                    MessageBox.Show("헬스네비에 서비스를 인쇄에 사용할 용지형식을 선택하여 주십시오.", "인쇄용지형식 선택요청", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    rbtnPaper.Focus();
                    return;
                }
            }

            if (cbHnsPrint.Checked)
            {
                if (rbtnA4Paper.Checked)
                {
                    serviceAvilableSb.Append("HNS_A4").Append(",");
                }
                else if (rbtnB5Paper.Checked)
                {
                    serviceAvilableSb.Append("HNS_B5").Append(",");
                }
                else
                {
                    MessageBox.Show("헬스네비에 서비스를 인쇄에 사용할 용지형식을 선택하여 주십시오.", "인쇄용지형식 선택요청", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    rbtnPaper.Focus();
                    return;
                }
            }

            // This is non-empty here, since every checked box either appended a code or returned,
            // and at least one box is checked.
            if (serviceAvilableSb.Length > 0)
            {
                serviceAvilableSb.Remove(serviceAvilableSb.Length - 1, 1);
                serviceSetting.AvailableServices = serviceAvilableSb.ToString().Split(',');
            }

            // Stores the number of days from the selected combo item, so an item must be selected.
            serviceSetting.ServiceRecordStoreDays = ((HistoryDaysComboItem)cmbHistoryStoringDays.SelectedItem).value;

            // 서비스 설정 옵션에서 변경될 수 있는 Set
            var currentConfig = HNConfigManager.Instance.GetServiceSetting() ?? new HNServiceSetting();
            // These options are saved directly by their own handlers on the other tab. They
            // are copied from the stored setting so this save keeps them.
            serviceSetting.ServiceLimitUnnotice = currentConfig.ServiceLimitUnnotice;
            serviceSetting.EPharmProgUseFlag = currentConfig.EPharmProgUseFlag;
            serviceSetting.DtsEnvlImagePrinting = currentConfig.DtsEnvlImagePrinting;
            serviceSetting.DtsEnvlVerticalPrint = currentConfig.DtsEnvlVerticalPrint;

            serviceSetting.LastUpdatePcName = System.Environment.MachineName;
            // The update is stamped with this machine's name and a formatted timestamp.
            serviceSetting.LastUpdateTime = System.DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss");

            Evdevio.Entity.Computer pcInfoSelected = (Evdevio.Entity.Computer)cmbDataPc.SelectedItem;
            // Decides whether the main data PC changed. No stored PC counts as a change. A stored
            // PC with a hash key is compared by hash key, and one without a hash key is compared
            // by IP address. A change takes the selected entry and gives it a new RegisterTime.
            bool isMainDataPcChanged = false;
            if (currentConfig.MainDataPc == null || (currentConfig.MainDataPc.PcHashKey != null && !pcInfoSelected.PcHashKey.Equals(currentConfig.MainDataPc.PcHashKey)))
            {
                // PC HashKey가 저장되어 있으면 변경 체크는 HashKey로 함
                isMainDataPcChanged = true;
                serviceSetting.MainDataPc = pcInfoSelected;
                serviceSetting.MainDataPc.RegisterTime = System.DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else if (currentConfig.MainDataPc.PcHashKey == null && !pcInfoSelected.PcIpAddress.Equals(currentConfig.MainDataPc.PcIpAddress))
            {
                // 변경될 수 있음.
                isMainDataPcChanged = true;
                serviceSetting.MainDataPc = pcInfoSelected;
                serviceSetting.MainDataPc.RegisterTime = System.DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                // When unchanged, the stored PC object is kept, so its original RegisterTime is
                // preserved.
                serviceSetting.MainDataPc = currentConfig.MainDataPc;
            }

            // These pharmacist fields are not edited on this form; copying them keeps them from
            // being lost by the save.
            serviceSetting.ShowPharmacistNameFlag = currentConfig.ShowPharmacistNameFlag;
            serviceSetting.Pharmacist = currentConfig.Pharmacist;
            serviceSetting.PharmacistNameFrom = currentConfig.PharmacistNameFrom;

            if (HNConfigManager.Instance.UpdateServiceSetting(serviceSetting))
            {
                MessageBox.Show("헬스네비 서비스 설정정보를 정상적으로 저장하였습니다.", "서비스설정정보 저장완료", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The data PC change notice goes out only after the local save succeeded.
                if (isMainDataPcChanged)
                {
                    Evdevio.Config.HNConfigManager.broadcastChangeDataPcNotice(string.Format("약국 주 데이터 PC가 {0}({1})로 변경되었습니다.", pcInfoSelected.PcName, pcInfoSelected.PcIpAddress));
                }

            }
            else
            {
                MessageBox.Show("헬스네비 서비스 설정정보 저장에 실패하였습니다.", "서비스설정정보 저장실패", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Compares the stored setting, now the new one, with currentConfig as read before the
            // save. The difference text is taken before uploading and becomes the notice content.
            // Upload or broadcast failures are swallowed, so the local save stands.
            try
            {
                // ServiceSetting 변경이 발생될 경우 Upload
                if (!HNConfigManager.Instance.EqualServiceSetting(currentConfig))
                {
                    string diffMessage = HNConfigManager.Instance.GetDifferenceWithServiceSettings(currentConfig);

                    HNConfigManager.uploadServiceSetting(serviceSetting);
                    broadcastServiceSettingNotice(diffMessage);
                }
            }
            catch { }
        }

        private void btnCancelServiceSetting_Click(object sender, System.EventArgs e)
        {
            // Restores the stored setting, including the third-tab options. With nothing stored,
            // only the radios and the printer text are cleared; the service check boxes keep their
            // state.
            if (HNConfigManager.Instance.GetServiceSetting() != null)
            {
                fillServiceSetting(HNConfigManager.Instance.GetServiceSetting(), true);
            }
            else
            {
                rbtnA4Paper.Checked = false;
                rbtnB5Paper.Checked = false;

                rbtnPaper.Checked = false;
                rbtnEnvelop.Checked = false;
                rbtnMultiPageDts.Checked = false;
                rbtnSinglePageDts.Checked = false;
                rbtnDtsPriorPrint.Checked = false;

                cmbPrinterSetting.Text = null;
            }
        }

        private void btnCancelSubscriptionInfo_Click(object sender, System.EventArgs e)
        {
            // Restores the stored subscription, which also rebuilds the product pictures. With
            // nothing stored, the fields are blanked and save is disabled.
            if (HNConfigManager.Instance.GetSubscriptionInfo() != null)
            {
                fillSubscriptionInfo(HNConfigManager.Instance.GetSubscriptionInfo());
            }
            else
            {
                tbLoginId.Text = string.Empty;
                tbLoginPassword.Text = string.Empty;
                tbServiceId.Text = string.Empty;
                tbSubscribeProductName.Text = string.Empty;
                tbSubscribeProductDesc.Text = string.Empty;
                tbSubscribeDate.Text = string.Empty;

                btnSaveSubscriptionInfo.Enabled = false;

            }
        }

        private void radioButtonPaperSize_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both paper radios share this handler, so it runs for the radio being unchecked and
            // for the one being checked. When neither is checked it falls back to the A4 pictures.
            if (rbtnA4Paper.Checked)
            {
                changeServicePicture("A4");
            }
            else if (rbtnB5Paper.Checked)
            {
                changeServicePicture("B5");
            }
            else
            {
                changeServicePicture("A4");
            }
        }

        private void changeServicePicture(string paperSize)
        {
            // Resource names are built from the paper size. "B5" loads dts_b5 and hns_b5, the same
            // naming as the designer's default dts_a4 and hns_a4 images.
            cbDtsPrint.Image = (Bitmap)Evdevio.Properties.Resources.ResourceManager.GetObject("dts_" + paperSize.ToLower());
            cbHnsPrint.Image = (Bitmap)Evdevio.Properties.Resources.ResourceManager.GetObject("hns_" + paperSize.ToLower());
        }

        private PictureBox makePictureBox(GroupBox groupBox, string svcCode)
        {
            PictureBox svcBox = new PictureBox();
            // Setting Parent adds the box to the group box's controls. The image is looked up by
            // the lowercased product code, e.g. "HNS_A4" becomes hns_a4. ResourceManager.GetObject
            // returns null for a missing name, which leaves the box empty.
            svcBox.Parent = groupBox;
            svcBox.SizeMode = PictureBoxSizeMode.Zoom;
            svcBox.Size = new Size(PICTURE_BOX_WIDTH, PICTURE_BOX_HEIGHT);
            svcBox.Image = (Bitmap)Evdevio.Properties.Resources.ResourceManager.GetObject(svcCode.ToLower());
            return svcBox;
        }

        private void arrangePictureBoxes(GroupBox groupBox, PictureBox[] servicePictureBoxs)
        {
            // Spreads the boxes with equal gaps using integer division. For the 665×113 group and
            // 3 boxes, the gap is (665 − 255) / 4 = 102, giving x positions 102, 289 and 476, and
            // y = (113 − 100) / 2 + 5 = 11. An empty array gives a gap of 665 and places nothing.
            int startX = (groupBox.Width - ((PICTURE_BOX_WIDTH) * servicePictureBoxs.Length)) / (servicePictureBoxs.Length + 1);
            int startY = (int)((groupBox.Height - PICTURE_BOX_HEIGHT) / 2);

            Point Start = new Point(startX, startY + 5);
            foreach (PictureBox servicePictureBox in servicePictureBoxs)
            {
                servicePictureBox.Location = Start;

                Start.X += (PICTURE_BOX_WIDTH + startX);
            }
        }

        /// <summary>
        /// ToString returns Text, so the combo displays "30일" and similar strings. This is also
        /// what lets initServiceHistoryStoringDaysCombo select an item by assigning Text. The int
        /// value is what gets saved.
        /// </summary>
        private class HistoryDaysComboItem
        {
            public string Text { get; set; }
            public int value { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }


        private void tabServiceSetting_Selected(object sender, TabControlEventArgs e)
        {
            TabControl tabControl = (TabControl)sender;

            // Without stored subscription info, every other tab sends the user back to the service
            // info tab.
            if (HNConfigManager.Instance.GetSubscriptionInfo() == null)
            {
                MessageBox.Show("[서비스정보]탭에서 먼저 [가입정보조회]를 실행하여 주십시오.", "가입정보조회 요청", MessageBoxButtons.OK, MessageBoxIcon.Information);
                tabControl.SelectTab(this.tabPageServiceInfo);
            }
            else
            {
                if (tabControl.SelectedTab == this.tabPageServiceEnv)
                {
                    // The environment tab is rebuilt on every visit, which lists newly installed
                    // printers and re-applies the stored setting, discarding unsaved edits.
                    initPrinterSettingCombo();
                    initDataComputerCombo();
                    if (HNConfigManager.Instance.GetServiceSetting() != null)
                    {
                        fillServiceSetting(HNConfigManager.Instance.GetServiceSetting(), true);
                    }
                }
                else if (tabControl.SelectedTab == this.tabPagePrintLayout)
                {
                    // Re-reads the registry page-setup values on every visit, so changes made
                    // outside this control show up.
                    GetIEPrintPageSetupValues();
                }
            }
        }


        // 서비스 설정 공지하기
        private void broadcastServiceSettingNotice(string noticeContent)
        {
            // Packs the notice into an internal "RPT-PHM-NTC" message with notice type "SVC" and
            // the current time, then hands it to InternalMessageAgent.Broadcast.
            InternalMessage broadcastMsg = new InternalMessage("RPT-PHM-NTC");

            PharmInternalNoticeMsg noticeMessage = new PharmInternalNoticeMsg();
            noticeMessage.NoticeType = "SVC";
            noticeMessage.NoticeTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            noticeMessage.NoticeTitle = "헬스네비 서비스 설정 변경";
            noticeMessage.NoticeContent = noticeContent;

            broadcastMsg.MessageBody = noticeMessage;

            InternalMessageAgent.Broadcast(broadcastMsg);
        }

        public void HandleKeyPress(object sender, KeyEventArgs e)
        {

        }

        private void btnGetSvcSetting_Click(object sender, System.EventArgs e)
        {
            // Answering No cancels the fetch. A fetched setting only fills the controls, without
            // the third-tab options, and is stored only when the user then presses save.
            DialogResult diaRes = MessageBox.Show("원격에서 헬스네비 서비스 설정을 가져오시겠습니까?", "서비스 설정 가져오기 확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (diaRes.Equals(DialogResult.No))
            {
                return;
            }

            HNServiceSetting serviceSetting = HNConfigManager.getServiceSettingFromServer();
            if (serviceSetting != null)
            {
                fillServiceSetting(serviceSetting);

                MessageBox.Show("원격에 저장된 헬스네비 서비스 설정을 가져왔습니다.\r\n저장버튼을 눌러서 저장하여 주십시오.", "서비스 설정 가져오기 성공", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("원격에 저장된 헬스네비 서비스 설정이 없습니다.", "서비스 설정 가져오기 실패", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public void InternalMessageHandle(InternalMessage message)
        {
        }

        public void HoulyScheduledEventHandle()
        {
        }

        private void btnThisIsMain_Click(object sender, System.EventArgs e)
        {
            // The chosen local entry is added to cmbDataPc and selected. It becomes the main data
            // PC only when btnSaveServiceSetting reads cmbDataPc.SelectedItem.
            Evdevio.Entity.Computer pcInfoSelected = (Evdevio.Entity.Computer)cmbMyPcInfo.SelectedItem;
            if (pcInfoSelected == null)
            {
                MessageBox.Show("데이터 PC로 저장할 IP주소를 선택하세요.", "데이터 PC IP주소 선택", MessageBoxButtons.OK);
                cmbMyPcInfo.Focus();

                return;
            }

            cmbDataPc.Items.Add(pcInfoSelected);
            cmbDataPc.SelectedItem = pcInfoSelected;
        }


        private void cbDtsEnvl_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;

            // When checked with way "PRN", the note asks for a printer only if the envelope
            // printer text is empty; otherwise the note is left as it is. For any other way it
            // gives the note about setting the printer elsewhere. Unchecking clears the note.
            if (cb.Checked)
            {
                if ((Evdevio.Config.HNConfigManager.Instance.GetSubscriptionInfo().DtsEnvlServiceWay ?? "").Equals("PRN"))
                {
                    if (string.IsNullOrEmpty(this.cmbDtsEnvlPrinterSetting.Text))
                    {
                        this.lblDtsPrinterNoty.Text = "* 약봉투(전산봉투) 인쇄를 위해 프린터를 설정하여 주십시오.";
                    }
                }
                else
                {
                    this.lblDtsPrinterNoty.Text = "* 프린터 설정은 개별 약국 프로그램에서 설정해야 합니다";
                }
            }
            else
            {
                this.lblDtsPrinterNoty.Text = "";
            }
        }

        private void getDtsEnvlPrintWayFromServer()
        {
            // Re-sends the authentication request with the stored, decrypted credentials only to
            // read dtsEnvlServiceWay, then stores it in the subscription info. Exceptions reach
            // the caller, which is InitializeView's catch.
            PharmHttpAgent httpAgent = new PharmHttpAgent();
            SubscriptionAuthRequest authReq = new SubscriptionAuthRequest();

            HNSubscriptionInfo hnSubInfo = HNConfigManager.Instance.GetSubscriptionInfo();
            authReq.loginId = hnSubInfo.LoginId;
            authReq.loginPassword = PasswordEncryptor.DecryptPassword(hnSubInfo.LoginId, hnSubInfo.ServiceId, hnSubInfo.LoginPassword);

            SubscriptionAuthResponse authResp = httpAgent.SendSubscriptionAuthRequest(authReq);

            hnSubInfo.DtsEnvlServiceWay = authResp.dtsEnvlServiceWay;
            HNConfigManager.Instance.UpdateSubscriptionInfo(hnSubInfo);
        }

        #region IE PrintPageSetup 값을 가져오고 변경될 수 있도록 하는 Method들
        private void GetIEPrintPageSetupValues()
        {
            bool bWritable = false;

            // Opens the key read-only. A missing key leaves every field on the tab as it was.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer\\PageSetup", bWritable);
            if (key == null)
            {
                return;
            }
            string[] valueNames = key.GetValueNames();
            foreach (string valueName in valueNames)
            {
                // Every value under the key is cast to string, both for this log line and below,
                // so the values are expected to be stored as strings.
                _logger.Debug(valueName + ":" + (string)key.GetValue(valueName) + ", " + key.GetValueKind(valueName).ToString());

                if (valueName.Equals("margin_left"))
                {
                    // Registry margins are inch strings and are shown in millimetres.
                    // UpdatePrintPaperMargin converts back in the other direction.
                    tbA4LeftMargin.Text = MeasureUtil.convertInchesToMillimeters((string)key.GetValue(valueName));
                }
                else if (valueName.Equals("margin_right"))
                {
                    tbA4RightMargin.Text = MeasureUtil.convertInchesToMillimeters((string)key.GetValue(valueName));
                }
                else if (valueName.Equals("margin_top"))
                {
                    tbA4TopMargin.Text = MeasureUtil.convertInchesToMillimeters((string)key.GetValue(valueName));
                }
                else if (valueName.Equals("margin_bottom"))
                {
                    tbA4BottomMargin.Text = MeasureUtil.convertInchesToMillimeters((string)key.GetValue(valueName));
                }
            }

            // 머리글 & 바닥글 체크 - 이벤트 제어해야 함(부하 줄임)
            this.cbEmptyHeader.CheckedChanged -= cbEmptyHeader_CheckedChanged;
            // The handler is detached while the box is set, so loading does not write back to the
            // registry. An empty header checks the box. A non-empty header is remembered for
            // restoring and unchecks it. A missing header unchecks it.
            if (valueNames.Contains("header"))
            {
                string headerValue = (string)key.GetValue("header");
                if (string.IsNullOrEmpty(headerValue))
                {
                    cbEmptyHeader.Checked = true;
                }
                else
                {
                    tempHeaderValueStore = headerValue;
                    cbEmptyHeader.Checked = false;
                }
            }
            else
            {
                cbEmptyHeader.Checked = false;
            }
            this.cbEmptyHeader.CheckedChanged += cbEmptyHeader_CheckedChanged;

            this.cbEmptyFooter.CheckedChanged -= cbEmptyFooter_CheckedChanged;
            if (valueNames.Contains("footer"))
            {
                string footerValue = (string)key.GetValue("footer");
                if (string.IsNullOrEmpty(footerValue))
                {
                    cbEmptyFooter.Checked = true;
                }
                else
                {
                    tempFooterValueStore = footerValue;
                    cbEmptyFooter.Checked = false;
                }
            }
            else
            {
                cbEmptyFooter.Checked = false;
            }
            this.cbEmptyFooter.CheckedChanged += cbEmptyFooter_CheckedChanged;

            // 배경 이미지 
            this.cbPrintBackground.CheckedChanged -= cbPrintBackground_CheckedChanged;
            // The sense is inverted: "no" checks the "don't print background" box, while "yes" or
            // empty unchecks it. Any other value leaves the box as it was. Shrink_To_Fit below
            // follows the same rule.
            if (valueNames.Contains("Print_Background"))
            {
                string printBackgroundValue = (string)key.GetValue("Print_Background");
                if (string.IsNullOrEmpty(printBackgroundValue) || printBackgroundValue.Equals("yes"))
                {
                    cbPrintBackground.Checked = false;
                }
                else if (printBackgroundValue.Equals("no"))
                {
                    cbPrintBackground.Checked = true;
                }
            }
            else
            {
                cbPrintBackground.Checked = false;
            }
            this.cbPrintBackground.CheckedChanged += cbPrintBackground_CheckedChanged;

            // 크기에 맞게 자동 축소
            this.cbShrinkToFit.CheckedChanged -= cbShrinkToFit_CheckedChanged;
            if (valueNames.Contains("Shrink_To_Fit"))
            {
                string shrinkToFitValue = (string)key.GetValue("Shrink_To_Fit");
                if (string.IsNullOrEmpty(shrinkToFitValue) || shrinkToFitValue.Equals("yes"))
                {
                    cbShrinkToFit.Checked = false;
                }
                else if (shrinkToFitValue.Equals("no"))
                {
                    cbShrinkToFit.Checked = true;
                }
            }
            else
            {
                cbShrinkToFit.Checked = false;
            }
            this.cbShrinkToFit.CheckedChanged += cbShrinkToFit_CheckedChanged;


            key.Close();
        }

        private void UpdatePrintPaperMargin(double left, double right, double top, double bottom)
        {
            bool bWritable = true;
            try
            {
                // CreateSubKey opens the key or creates it if absent. All four margins are
                // converted to inches before being written. Any failure is shown with the
                // exception text in the message.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\PageSetup", bWritable);

                key.SetValue("margin_left", MeasureUtil.convertMillimetersToInches(left));
                key.SetValue("margin_right", MeasureUtil.convertMillimetersToInches(right));
                key.SetValue("margin_top", MeasureUtil.convertMillimetersToInches(top));
                key.SetValue("margin_bottom", MeasureUtil.convertMillimetersToInches(bottom));

                key.Close();

                MessageBox.Show(Evdevio.Properties.Resources.MsgContentSuccessSetting
                              , Evdevio.Properties.Resources.MsgTitleSuccessSetting
                              , MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(string.Format(Evdevio.Properties.Resources.MsgContentSettingFail, ex.ToString(), Evdevio.Properties.Resources.Developer, Evdevio.Properties.Resources.DeveloperTelNo)
                              , Evdevio.Properties.Resources.MsgTitleSettingFail
                              , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnA4DefaultMargin_Click(object sender, EventArgs e)
        {
            // Only fills the text boxes with the defaults from PharmGlobalConst.A4_MARGIN. Nothing
            // is written until the margin save button is pressed.
            tbA4LeftMargin.Text = PharmGlobalConst.A4_MARGIN.Left.ToString();
            tbA4RightMargin.Text = PharmGlobalConst.A4_MARGIN.Right.ToString();
            tbA4TopMargin.Text = PharmGlobalConst.A4_MARGIN.Top.ToString();
            tbA4BottomMargin.Text = PharmGlobalConst.A4_MARGIN.Bottom.ToString();
        }

        private void btnA4MarginSetting_Click(object sender, EventArgs e)
        {
            double leftMargin;
            // Each margin must parse as a double in the current culture, e.g. "19.05". The first
            // field that fails is reported and focused, and nothing is written.
            if (string.IsNullOrEmpty(tbA4LeftMargin.Text) || string.IsNullOrWhiteSpace(tbA4LeftMargin.Text)
                || !double.TryParse(tbA4LeftMargin.Text, out leftMargin))
            {
                MessageBox.Show(string.Format(Evdevio.Properties.Resources.MsgContentValueError, "왼쪽여백")
                              , string.Format(Evdevio.Properties.Resources.MsgTitleValueError, "왼쪽여백")
                              , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.tbA4LeftMargin.Focus();
                return;
            }

            double rightMargin;
            if (string.IsNullOrEmpty(tbA4RightMargin.Text) || string.IsNullOrWhiteSpace(tbA4RightMargin.Text)
                || !double.TryParse(tbA4RightMargin.Text, out rightMargin))
            {
                MessageBox.Show(string.Format(Evdevio.Properties.Resources.MsgContentValueError, "오른쪽여백")
                              , string.Format(Evdevio.Properties.Resources.MsgTitleValueError, "오른쪽여백")
                              , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.tbA4RightMargin.Focus();
                return;
            }

            double topMargin;
            if (string.IsNullOrEmpty(tbA4TopMargin.Text) || string.IsNullOrWhiteSpace(tbA4TopMargin.Text)
                || !double.TryParse(tbA4TopMargin.Text, out topMargin))
            {
                MessageBox.Show(string.Format(Evdevio.Properties.Resources.MsgContentValueError, "위쪽여백")
                              , string.Format(Evdevio.Properties.Resources.MsgTitleValueError, "위쪽여백")
                              , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.tbA4TopMargin.Focus();
                return;
            }

            double bottomMargin;
            if (string.IsNullOrEmpty(tbA4BottomMargin.Text) || string.IsNullOrWhiteSpace(tbA4BottomMargin.Text)
                || !double.TryParse(tbA4BottomMargin.Text, out bottomMargin))
            {
                MessageBox.Show(string.Format(Evdevio.Properties.Resources.MsgContentValueError, "아래쪽여백")
                              , string.Format(Evdevio.Properties.Resources.MsgTitleValueError, "아래쪽여백")
                              , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.tbA4BottomMargin.Focus();
                return;
            }

            // 값 변경 Update
            UpdatePrintPaperMargin(leftMargin, rightMargin, topMargin, bottomMargin);
        }

        private void cbEmptyHeader_CheckedChanged(object sender, EventArgs e)
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\PageSetup", true);

            // Checked writes an empty header. Unchecked restores the remembered header, or deletes
            // the value when none was remembered. The footer handler below works the same way.
            if (((CheckBox)sender).Checked)
            {
                key.SetValue("header", "");
            }
            else
            {
                if (!string.IsNullOrEmpty(tempHeaderValueStore))
                {
                    key.SetValue("header", tempHeaderValueStore);
                }
                else
                {
                    key.DeleteValue("header");
                }
            }

            key.Close();
        }

        private void cbEmptyFooter_CheckedChanged(object sender, EventArgs e)
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\PageSetup", true);

            if (((CheckBox)sender).Checked)
            {
                key.SetValue("footer", "");
            }
            else
            {
                if (!string.IsNullOrEmpty(tempFooterValueStore))
                {
                    key.SetValue("footer", tempFooterValueStore);
                }
                else
                {
                    key.DeleteValue("footer");
                }
            }

            key.Close();
        }

        private void cbPrintBackground_CheckedChanged(object sender, EventArgs e)
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\PageSetup", true);

            // A checked box means "don't print background", so it writes "no" and unchecked writes
            // "yes". Shrink_To_Fit below uses the same inverted mapping.
            if (((CheckBox)sender).Checked)
            {
                key.SetValue("Print_Background", "no");
            }
            else
            {
                key.SetValue("Print_Background", "yes");
            }

            key.Close();
        }

        private void cbShrinkToFit_CheckedChanged(object sender, EventArgs e)
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\PageSetup", true);

            if (((CheckBox)sender).Checked)
            {
                key.SetValue("Shrink_To_Fit", "no");
            }
            else
            {
                key.SetValue("Shrink_To_Fit", "yes");
            }

            key.Close();
        }
        #endregion

        private void cbServiceLimitUnnotice_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            // Writes this one flag straight into the stored setting, with no separate save step.
            // Nothing is done when no setting is stored.
            HNServiceSetting currentSetting = HNConfigManager.Instance.GetServiceSetting();
            if (currentSetting == null)
            {
                return;
            }
            currentSetting.ServiceLimitUnnotice = cb.Checked;

            HNConfigManager.Instance.UpdateServiceSetting(currentSetting);
        }

        private void cbDtsImagePrint_CheckedChanged(object sender, EventArgs e)
        {
            // Checking enables the orientation radios and stores image printing as on.
            if (((CheckBox)sender).Checked)
            {
                rbtnA5HorizontalPrint.Enabled = true;
                rbtnA5VerticalPrint.Enabled = true;

                HNServiceSetting currentSetting = HNConfigManager.Instance.GetServiceSetting();
                currentSetting.DtsEnvlImagePrinting = true;
                HNConfigManager.Instance.UpdateServiceSetting(currentSetting);
            }
            else
            {
                // Unchecking forces horizontal orientation, disables both radios, and stores both
                // flags as false. Checking the horizontal radio also raises
                // radioButtonA5PrintingWay_CheckedChanged, which writes the orientation as well.
                rbtnA5HorizontalPrint.Checked = true;
                rbtnA5VerticalPrint.Checked = false;

                rbtnA5HorizontalPrint.Enabled = false;
                rbtnA5VerticalPrint.Enabled = false;

                HNServiceSetting currentSetting = HNConfigManager.Instance.GetServiceSetting();
                currentSetting.DtsEnvlImagePrinting = false;
                currentSetting.DtsEnvlVerticalPrint = false;

                HNConfigManager.Instance.UpdateServiceSetting(currentSetting);

            }
        }

        private void radioButtonA5PrintingWay_CheckedChanged(object sender, EventArgs e)
        {
            // Both orientation radios share this handler, so it runs for the one being unchecked
            // as well. It writes whichever radio is checked at that moment, and does nothing when
            // neither is checked.
            if (rbtnA5HorizontalPrint.Checked)
            {
                HNServiceSetting currentSetting = HNConfigManager.Instance.GetServiceSetting();
                currentSetting.DtsEnvlVerticalPrint = false;
                HNConfigManager.Instance.UpdateServiceSetting(currentSetting);
            }
            else if (rbtnA5VerticalPrint.Checked)
            {
                HNServiceSetting currentSetting = HNConfigManager.Instance.GetServiceSetting();
                currentSetting.DtsEnvlVerticalPrint = true;
                HNConfigManager.Instance.UpdateServiceSetting(currentSetting);
            }
        }

        private void cbEpharmFlag_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            // Writes the e-pharm flag straight into the stored setting. btnSaveServiceSetting
            // later copies it from there instead of reading this box.
            HNServiceSetting currentSetting = HNConfigManager.Instance.GetServiceSetting();
            currentSetting.EPharmProgUseFlag = cb.Checked;
            HNConfigManager.Instance.UpdateServiceSetting(currentSetting);
        }
    }
}
