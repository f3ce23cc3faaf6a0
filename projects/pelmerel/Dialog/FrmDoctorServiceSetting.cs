/*
 * A dialog that loads one doctor's service-restriction record, shows the hospital, clinic and
 * doctor names, and shows one toggle button per configured service, with the services stored as
 * restricted switched OFF. On save, the OFF toggles are turned back into a comma-separated
 * RestrictServices string and sent through DataClient. On success, an internal notice that sums up
 * the change is broadcast. The DoctorService field is the shared state: fillData may replace it
 * with the stored record, and btnSave_Click changes it and sends it. fillData runs from the
 * constructor after InitializeComponent, because it writes to controls that InitializeComponent
 * creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Evdevio.Config;
using Evdevio.Custom;
using Evdevio.Data;
using Evdevio.Data.Model;
using Evdevio.Message.Internal;
using Evdevio.Message.Agent;

namespace Evdevio.Dialog
{

    public class FrmDoctorServiceSetting : Form
    {
        /// <summary>
        /// Stays null when the configuration lists no available services; btnSave_Click then does
        /// nothing.
        /// </summary>
        private ServicePictureButton[] servicePictureButtons;
        private string[] toggleButtonText = new string[] { "제공", "미제공" };
        /// <summary>
        /// Record being edited: the object passed in, or the stored copy when the lookup finds one.
        /// </summary>
        DoctorRestrictService DoctorService;
        public DoctorRestrictService ServiceBlockedDoctor { get; set; }

        private IContainer components;
        private Button btnClose;
        private Button btnSave;
        private GroupBox grpBoxService;
        private Label label2;
        private TextBox tbClinicName;
        private TextBox tbHospitalName;
        private Label label1;
        private Label label4;
        private TextBox tbDoctorName;

        public FrmDoctorServiceSetting(DoctorRestrictService doctorService)
        {
            InitializeComponent();
            DoctorService = doctorService;
            // Default result; fillData sets Abort when loading fails, and a successful save sets
            // OK.
            DialogResult = DialogResult.No;
            fillData();
        }

        public void fillData()
        {
            DataClient dataClient = new DataClient();
            try
            {
                // Looks the record up by hospital code and doctor number. A null result keeps the
                // passed-in object, so the name boxes then show its values.
                DoctorRestrictService serviceBlockedDoctor = dataClient.FindDoctorServiceByPKs(DoctorService.HospitalCode, DoctorService.DoctorNo);
                if (serviceBlockedDoctor != null)
                {
                    DoctorService = serviceBlockedDoctor;
                }
            }
            catch (System.Exception ex1)
            {
                MessageBox.Show("의사서비스제한설정 가져오기에 실패하였습니다.\r\n데이터 PC가 기동중인지 확인부탁드립니다.", "의사서비스제한설정 가져오기 실패", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _logger.Error(ex1, "[fillData] 의사서비스제한설정 가져오는 중에 에러 발생");
                // Loading goes on after this, so the text boxes still show the passed-in record's
                // names.
                DialogResult = DialogResult.Abort;
            }
            tbHospitalName.Text = DoctorService.HospitalName;
            tbClinicName.Text = DoctorService.ClinicName;
            tbDoctorName.Text = DoctorService.DoctorName;

            //HN_SERVICE_SETTING값읽어오기
            HNServiceSetting serviceCode = HNConfigManager.Instance.GetServiceSetting();
            // With no service settings, no buttons are built, and saving is then a no-op.
            if (serviceCode == null || serviceCode.AvailableServices == null) return;

            //제공서비스 설정
            servicePictureButtons = ServicePictureButtonBuilder.arrange(grpBoxService, serviceCode.AvailableServices, toggleButtonText, null);

            if (!string.IsNullOrEmpty(DoctorService.RestrictServices))
            {
                // Split does not trim, so "DTS_A4,DTS_B5" gives two codes, but a code with a
                // leading space would match no button.
                SetRestrictServices(DoctorService.RestrictServices.Split(','));
            }
        }

        /// <summary>
        /// Switches OFF every button whose ServiceCode equals a listed code. Codes with no matching
        /// button are ignored.
        /// </summary>
        private void SetRestrictServices(string[] restrictServices)
        {
            if (restrictServices == null || restrictServices.Length == 0) return;

            foreach (string restrictService in restrictServices)
            {
                foreach (ServicePictureButton btn in servicePictureButtons)
                {
                    if (btn.ServiceCode.Equals(restrictService))
                    {
                        btn.ChangeToggleState(ServicePictureButton.Toggle.OFF);
                    }
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Without toggle buttons there is nothing to save.
            if (servicePictureButtons == null) return;
            StringBuilder sbNoticeContents = new StringBuilder();
            StringBuilder sbRestrictedServices = new StringBuilder();

            foreach (ServicePictureButton btn in servicePictureButtons)
            {
                if (btn.ToggleState == ServicePictureButton.Toggle.OFF)
                {
                    // Turning off either paper size restricts both codes and adds one notice
                    // entry.
                    if (btn.ServiceCode.Equals("DTS_A4") || btn.ServiceCode.Equals("DTS_B5"))
                    {
                        sbRestrictedServices.Append("DTS_A4").Append(",");
                        sbRestrictedServices.Append("DTS_B5").Append(",");
                        sbNoticeContents.Append("A4/B5복약제공 제한,");
                    }
                    else if (btn.ServiceCode.Equals("HNS_A4") || btn.ServiceCode.Equals("HNS_B5"))
                    {
                        sbRestrictedServices.Append("HNS_A4").Append(",");
                        sbRestrictedServices.Append("HNS_B5").Append(",");
                        sbNoticeContents.Append("A4/B5헬스네비제공 제한,");
                    }
                    else
                    {
                        // Any other code is stored on its own, under one generic notice phrase.
                        sbRestrictedServices.Append(btn.ServiceCode).Append(",");
                        sbNoticeContents.Append("약봉투복약안내 제한,");
                    }
                }
            }
            if (sbRestrictedServices.Length > 0)//제한된 서비스가 있는경우
            {
                // Drops the trailing comma. For example, DTS_B5 and X both OFF give
                // "DTS_A4,DTS_B5,X,", which becomes "DTS_A4,DTS_B5,X".
                DoctorService.RestrictServices = sbRestrictedServices.Remove(sbRestrictedServices.Length - 1, 1).ToString();
                // Replaces the notice's trailing comma with the closing phrase.
                sbNoticeContents.Remove(sbNoticeContents.Length - 1, 1).Append("(으)로 변경됨.");
            }
            else//모든 서비스 활성화
            {
                // An empty string is what fillData treats as "no restrictions".
                DoctorService.RestrictServices = string.Empty;
                sbNoticeContents.Append("서비스제공제한 설정이 모두 해제되었습니다.");
            }

            try
            {
                GeneralRspMsg result = null;
                DataClient dataClient = new DataClient();

                result = dataClient.UpdateDoctorServiceData(DoctorService);
                // "S" marks success; any other result shows ResultDesc and leaves the dialog open.
                if (result.Result.Equals("S"))
                {
                    MessageBox.Show("설정이 저장되었습니다.\n창을 닫습니다.", "의사서비스제한설정 저장 성공", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DialogResult = DialogResult.OK;
                    // The notice goes out only after the server has accepted the change.
                    broadcastUpdateNotice(sbNoticeContents.ToString());
                    Close();
                }
                else
                {
                    MessageBox.Show("의사서비스제한설정 저장 중에 에러가 발생하였습니다.\r\n\r\n" + "에러내용: " + result.ResultDesc, "변경저장 에러", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _logger.Warn("[btnSave_Click] 의사서비스제한설정 결과반환 실패, 실패사유: {0}", result.ResultDesc);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("변경된 의사서비스제한정보 저장 중에 에러가 발생하였습니다.\r\n\r\n" + "에러내용: " + ex.Message, "변경저장 에러", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _logger.Error(ex, "[btnSave_Click] 의사서비스제한정보 에러 발생");
                // The dialog stays open, so the user can try to save again.
                return;
            }
        }

        /// <summary>
        /// Wraps the notice in an InternalMessage with the type tag shown and broadcasts it. The
        /// title is built from the read-only name boxes filled by fillData.
        /// </summary>
        private void broadcastUpdateNotice(string noticeContent)
        {
            InternalMessage noticeMessage = new InternalMessage("RPT-PHM-NTC");
            PharmInternalNoticeMsg noticeMsg = new PharmInternalNoticeMsg();
            noticeMsg.NoticeType = "CUS";
            // Local time, formatted as year-month-day and 24-hour time.
            noticeMsg.NoticeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            noticeMsg.NoticeTitle = tbDoctorName.Text + "(" + tbHospitalName.Text + ")의사의 서비스제공제한설정 변경";
            noticeMsg.NoticeContent = noticeContent;

            noticeMessage.MessageBody = noticeMsg;
            InternalMessageAgent.Broadcast(noticeMessage);
        }

        /// <summary>
        /// Disposes designer components before the base form cleanup.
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
        /// Designer-style layout: three read-only name boxes across the top, the service group box
        /// that the builder fills, and Save to the left of Close.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmDoctorServiceSetting));
            this.btnClose = new Button();
            this.btnSave = new Button();
            this.grpBoxService = new GroupBox();
            this.label2 = new Label();
            this.tbClinicName = new TextBox();
            this.tbHospitalName = new TextBox();
            this.label1 = new Label();
            this.label4 = new Label();
            this.tbDoctorName = new TextBox();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.FromArgb(223, 223, 223);
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.ForeColor = Color.FromArgb(44, 44, 44);
            this.btnClose.Location = new Point(249, 214);
            this.btnClose.Margin = new Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(98, 31);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "닫기";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.FromArgb(238, 125, 0);
            this.btnSave.FlatAppearance.BorderColor = Color.FromArgb(66, 66, 66);
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Malgun Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(133, 214);
            this.btnSave.Margin = new Padding(3, 4, 3, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(98, 31);
            this.btnSave.TabIndex = 19;
            this.btnSave.Text = "저장";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // grpBoxService
            // 
            this.grpBoxService.Location = new Point(13, 61);
            this.grpBoxService.Margin = new Padding(3, 4, 3, 4);
            this.grpBoxService.Name = "grpBoxService";
            this.grpBoxService.Padding = new Padding(3, 4, 3, 4);
            this.grpBoxService.Size = new Size(452, 145);
            this.grpBoxService.TabIndex = 17;
            this.grpBoxService.TabStop = false;
            this.grpBoxService.Text = "제공서비스";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(196, 22);
            this.label2.Name = "label2";
            this.label2.Size = new Size(43, 15);
            this.label2.TabIndex = 14;
            this.label2.Text = "진료과";
            // 
            // tbClinicName
            // 
            this.tbClinicName.BorderStyle = BorderStyle.FixedSingle;
            this.tbClinicName.Location = new Point(241, 18);
            this.tbClinicName.Margin = new Padding(3, 5, 3, 5);
            this.tbClinicName.Name = "tbClinicName";
            this.tbClinicName.ReadOnly = true;
            this.tbClinicName.Size = new Size(83, 23);
            this.tbClinicName.TabIndex = 13;
            this.tbClinicName.TabStop = false;
            this.tbClinicName.TextAlign = HorizontalAlignment.Center;
            // 
            // tbHospitalName
            // 
            this.tbHospitalName.BorderStyle = BorderStyle.FixedSingle;
            this.tbHospitalName.Location = new Point(58, 18);
            this.tbHospitalName.Margin = new Padding(3, 5, 3, 5);
            this.tbHospitalName.Name = "tbHospitalName";
            this.tbHospitalName.ReadOnly = true;
            this.tbHospitalName.Size = new Size(121, 23);
            this.tbHospitalName.TabIndex = 12;
            this.tbHospitalName.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(43, 15);
            this.label1.TabIndex = 11;
            this.label1.Text = "병원명";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(332, 22);
            this.label4.Name = "label4";
            this.label4.Size = new Size(43, 15);
            this.label4.TabIndex = 22;
            this.label4.Text = "의사명";
            // 
            // tbDoctorName
            // 
            this.tbDoctorName.BorderStyle = BorderStyle.FixedSingle;
            this.tbDoctorName.Location = new Point(382, 18);
            this.tbDoctorName.Margin = new Padding(3, 5, 3, 5);
            this.tbDoctorName.Name = "tbDoctorName";
            this.tbDoctorName.ReadOnly = true;
            this.tbDoctorName.Size = new Size(83, 23);
            this.tbDoctorName.TabIndex = 21;
            this.tbDoctorName.TabStop = false;
            this.tbDoctorName.TextAlign = HorizontalAlignment.Center;
            // 
            // FrmDoctorServiceSetting
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(478, 258);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbDoctorName);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpBoxService);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbClinicName);
            this.Controls.Add(this.tbHospitalName);
            this.Controls.Add(this.label1);
            this.Font = new Font("Malgun Gothic", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDoctorServiceSetting";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "의사서비스제한설정";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One shared logger, used by the load and save error paths.
        /// </summary>
        private static readonly slf4net.ILogger _logger = slf4net.LoggerFactory.GetLogger(typeof(FrmDoctorServiceSetting));
    }
}
