/*
 * A modal WinForms dialog that shows one customer's name, birthday, gender, last visit and memo,
 * and lets the user switch individual services off for that customer. The constructor builds the
 * controls, presets DialogResult to No, then calls fillData. fillData reloads the customer through
 * DataClient, builds the service toggle buttons from HNConfigManager settings and turns off those
 * named in the stored comma-separated RestrictServices. Saving turns every OFF button into
 * restriction codes and writes them with the memo through DataClient. On success it broadcasts a
 * change notice as an InternalMessage and closes with OK.
 */
using Evdevio.Config;
using Evdevio.Custom;
using Evdevio.Data;
using Evdevio.Data.Model;
using Evdevio.Entity;
using Evdevio.Message.Agent;
using Evdevio.Message.Internal;
using slf4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace Evdevio.Dialog
{
	public class FrmCustomerSetting : Form
	{
		private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(FrmCustomerSetting));

		/// <summary>
		/// Filled by ServicePictureButtonBuilder.arrange in fillData. It stays null when no service
		/// settings are configured, and btnSave_Click then returns without saving anything,
		/// including the memo.
		/// </summary>
		private ServicePictureButton[] servicePictureButtons;

		/// <summary>
		/// The two toggle captions handed to ServicePictureButtonBuilder.arrange for the service
		/// buttons.
		/// </summary>
		private string[] toggleButtonText = new string[] { "제공", "미제공" };

		private IContainer components;

		private Button btnClose;

		private Button btnSave;

		private GroupBox groupBox4;

		private TextBox tbMemo;

		private GroupBox grpBoxService;

		private Label label3;

		private TextBox tbGender;

		private Label label2;

		private TextBox tbCustomerBirthday;

		private TextBox tbCustomerName;

		private Label label1;

		private Label label4;

		private TextBox tbPreviousVisitDate;

		private Label lblMemoLengthDisplay;

		/// <summary>
		/// Replaced in fillData by the matching database record when one is found. Save then writes
		/// Memo and RestrictServices onto this object, so callers can read the saved values after
		/// an OK result.
		/// </summary>
		public Evdevio.Data.Model.Customer Customer
		{
			get;
			set;
		}

		public FrmCustomerSetting(Evdevio.Data.Model.Customer customer)
		{
			this.InitializeComponent();
			this.Customer = customer;
			// Set before fillData so that a load failure can overwrite it with Abort. A plain
			// close through btnClose keeps No.
			base.DialogResult = DialogResult.No;
			this.fillData();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			StringBuilder allowedServiceNames = new StringBuilder();
			StringBuilder restrictedServices = new StringBuilder();
			ServicePictureButton[] servicePictureButtons = this.servicePictureButtons;
			if (servicePictureButtons == null)
			{
				return;
			}
			for (int i = 0; i < servicePictureButtons.Length; i++)
			{
				ServicePictureButton button = servicePictureButtons[i];
				if (button.ToggleState != ServicePictureButton.Toggle.OFF)
				{
					continue;
				}
				// DTS and HNS codes come in A4/B5 pairs, and either button of a pair being OFF
				// appends both codes. The memo is taken from tbMemo as it stands.
				if (!button.ServiceCode.Equals("DTS_A4") && !button.ServiceCode.Equals("DTS_B5"))
				{
					if (!button.ServiceCode.Equals("HNS_A4") && !button.ServiceCode.Equals("HNS_B5"))
					{
						restrictedServices.Append(button.ServiceCode).Append(",");
						allowedServiceNames.Append("약봉투복약안내 제한,");
					}
					else
					{
						restrictedServices.Append("HNS_A4").Append(",");
						restrictedServices.Append("HNS_B5").Append(",");
						allowedServiceNames.Append("A4/B5헬스네비제공 제한,");
					}
				}
				else
				{
					restrictedServices.Append("DTS_A4").Append(",");
					restrictedServices.Append("DTS_B5").Append(",");
					allowedServiceNames.Append("A4/B5복약제공 제한,");
				}
			}
			this.Customer.Memo = this.tbMemo.Text;
			// When no button is OFF, RestrictServices becomes empty and the notice text reports
			// that all restrictions were cleared.
			if (restrictedServices.Length <= 0)
			{
				this.Customer.RestrictServices = string.Empty;
				allowedServiceNames.Append("서비스제공 제한 설정이 모두 해제되었습니다.");
			}
			else
			{
				// Drops the trailing comma. For example, if DTS_B5 and a code X1 are OFF,
				// "DTS_A4,DTS_B5,X1," becomes "DTS_A4,DTS_B5,X1". The description loses its
				// trailing comma as well and gets the change suffix.
				this.Customer.RestrictServices = restrictedServices.Remove(restrictedServices.Length - 1, 1).ToString();
				allowedServiceNames.Remove(allowedServiceNames.Length - 1, 1).Append("(으)로 변경됨.");
			}
			try
			{
				GeneralRspMsg result = (new DataClient()).UpdateCustomerServiceData(this.Customer);
				// "S" marks success, and only then does the dialog broadcast the notice and close.
				// On any other result or an exception, the dialog stays open so the user can
				// retry.
				if (result.Result.Equals("S"))
				{
					MessageBox.Show("환자서비스 설정이 정상적으로 저장 되었습니다.\n창을 닫습니다.", "환자서비스 설정 저장 성공", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					base.DialogResult = DialogResult.OK;
					this.broadcastUpdateNotice(allowedServiceNames.ToString());
					base.Close();
				}
				else
				{
					MessageBox.Show(string.Concat("환자 서비스 설정 저장 중에 에러가 발생하였습니다.\r\n\r\n에러내용: ", result.ResultDesc), "변경저장 에러", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					FrmCustomerSetting._logger.Warn("[btnSave_Click] 환자 서비스 설정 저장 결과반환 실패, 실패사유: {0}", new object[] { result.ResultDesc });
				}
			}
			catch (System.Exception exception)
			{
				MessageBox.Show(string.Concat("변경된 환자 서비스 설정 저장 중에 에러가 발생하였습니다.\r\n\r\n에러내용: ", exception.Message), "변경저장 에러", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				FrmCustomerSetting._logger.Error(exception, "[btnSave_Click] 환자 서비스 설정 저장 에러 발생");
			}
		}

		private void broadcastUpdateNotice(string noticeContent)
		{
			InternalMessage noticeMessage = new InternalMessage("RPT-PHM-NTC");
			// NoticeTime is local time formatted as yyyy-MM-dd HH:mm:ss. The title is built from
			// the displayed name and dashed birthday text boxes.
			PharmInternalNoticeMsg notice = new PharmInternalNoticeMsg()
			{
				NoticeType = "CUS",
				NoticeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
				NoticeTitle = string.Concat(new string[] { this.tbCustomerName.Text, "(", this.tbCustomerBirthday.Text, ")님의 서비스제공 설정 변경" }),
				NoticeContent = noticeContent
			};
			noticeMessage.MessageBody = notice;
			InternalMessageAgent.Broadcast(noticeMessage);
		}

		public void fillData()
		{
			Evdevio.Data.Model.Customer cusNowInDb;
			DataClient client = new DataClient();
			try
			{
				cusNowInDb = null;
				// Looks up by name, birth date and gender code and takes the first match. With no
				// match, the customer passed to the constructor is kept.
				List<Evdevio.Data.Model.Customer> customers = client.FindCustomerByInfo(this.Customer.Name, this.Customer.BirthDate, this.Customer.GenderCode);
				cusNowInDb = (customers != null && customers.Count > 0 ? customers[0] : null);
				if (cusNowInDb != null)
				{
					this.Customer = cusNowInDb;
				}
				// A failed transaction and a thrown exception are handled the same way. In both
				// cases the fields below are still filled from whatever Customer holds.
				if (!client.IsTransactionSuccess)
				{
					MessageBox.Show("환자 서비스 설정 가져오기에 실패하였습니다.\r\n데이터 PC가 기동중인지 확인부탁드립니다.", "환자 서비스 설정 가져오기 실패", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					FrmCustomerSetting._logger.Warn("[fillData] 환자 서비스 제한 설정 가져오기 실패함");
					base.DialogResult = DialogResult.Abort;
				}
			}
			catch (System.Exception exception)
			{
				MessageBox.Show("환자 서비스 설정 가져오기에 실패하였습니다.\r\n데이터 PC가 기동중인지 확인부탁드립니다.", "환자 서비스 설정 가져오기 실패", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				FrmCustomerSetting._logger.Error(exception, "[fillData] 환자 서비스 설정 가져오는 중에 에러 발생");
				base.DialogResult = DialogResult.Abort;
			}
			this.tbCustomerName.Text = this.Customer.Name;
			// Inserts dashes into the eight-character date: "19800512" becomes "1980-0512" after
			// the first insert, then "1980-05-12" after the second.
			this.tbCustomerBirthday.Text = Evdevio.Entity.Customer.IdentifyFullYearBirthday(this.Customer.GenderCode, this.Customer.BirthDate).Insert(4, "-").Insert(7, "-");
			this.tbGender.Text = (Evdevio.Entity.Customer.IdentifyGender(this.Customer.GenderCode).Equals("M") ? "남성" : "여성");
			// The last visit date gets the same dashing, and a null date shows "-".
			this.tbPreviousVisitDate.Text = (this.Customer.LatestVisitDate != null ? this.Customer.LatestVisitDate.Insert(4, "-").Insert(7, "-") : "-");
			HNServiceSetting serviceSetting = HNConfigManager.Instance.GetServiceSetting();
			// Returning here leaves the memo box empty and servicePictureButtons null.
			if (serviceSetting == null || serviceSetting.AvailableServices == null)
			{
				return;
			}
			this.servicePictureButtons = ServicePictureButtonBuilder.arrange(this.grpBoxService, serviceSetting.AvailableServices, this.toggleButtonText, null);
			if (this.Customer != null)
			{
				// Assigning the memo fires tbMemo_TextChanged when the text differs from the
				// current one, which fills the length label.
				this.tbMemo.Text = this.Customer.Memo;
				if (!string.IsNullOrEmpty(this.Customer.RestrictServices))
				{
					this.SetLimitedServices(this.Customer.RestrictServices.Split(new char[] { ',' }));
				}
			}
			else
			{
				this.tbMemo.Text = this.Customer.Memo;
				if (!string.IsNullOrEmpty(this.Customer.RestrictServices))
				{
					this.SetLimitedServices(this.Customer.RestrictServices.Split(new char[] { ',' }));
				}
			}
		}

		/// <summary>
		/// Places fixed controls only. grpBoxService starts empty and receives the service buttons
		/// in fillData.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCustomerSetting));
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.lblMemoLengthDisplay = new System.Windows.Forms.Label();
			this.tbMemo = new System.Windows.Forms.TextBox();
			this.grpBoxService = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tbGender = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbCustomerBirthday = new System.Windows.Forms.TextBox();
			this.tbCustomerName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tbPreviousVisitDate = new System.Windows.Forms.TextBox();
			this.groupBox4.SuspendLayout();
			base.SuspendLayout();
			this.btnClose.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
			this.btnClose.Location = new System.Drawing.Point(300, 215);
			this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(98, 31);
			this.btnClose.TabIndex = 20;
			this.btnClose.Text = "닫기";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.btnSave.BackColor = System.Drawing.Color.FromArgb(238, 125, 0);
			this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Font = new System.Drawing.Font("Malgun Gothic", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
			this.btnSave.ForeColor = System.Drawing.Color.White;
			this.btnSave.Location = new System.Drawing.Point(184, 215);
			this.btnSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(98, 31);
			this.btnSave.TabIndex = 19;
			this.btnSave.Text = "저장";
			this.btnSave.UseVisualStyleBackColor = false;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.groupBox4.Controls.Add(this.lblMemoLengthDisplay);
			this.groupBox4.Controls.Add(this.tbMemo);
			this.groupBox4.Location = new System.Drawing.Point(345, 61);
			this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox4.Size = new System.Drawing.Size(227, 145);
			this.groupBox4.TabIndex = 18;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "메모";
			this.lblMemoLengthDisplay.Location = new System.Drawing.Point(104, 120);
			this.lblMemoLengthDisplay.Name = "lblMemoLengthDisplay";
			this.lblMemoLengthDisplay.Size = new System.Drawing.Size(115, 21);
			this.lblMemoLengthDisplay.TabIndex = 1;
			this.lblMemoLengthDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tbMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbMemo.Location = new System.Drawing.Point(6, 24);
			this.tbMemo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.tbMemo.MaxLength = 100;
			this.tbMemo.Multiline = true;
			this.tbMemo.Name = "tbMemo";
			this.tbMemo.Size = new System.Drawing.Size(215, 92);
			this.tbMemo.TabIndex = 0;
			this.tbMemo.TextChanged += new System.EventHandler(this.tbMemo_TextChanged);
			this.grpBoxService.Location = new System.Drawing.Point(13, 61);
			this.grpBoxService.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.grpBoxService.Name = "grpBoxService";
			this.grpBoxService.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.grpBoxService.Size = new System.Drawing.Size(326, 145);
			this.grpBoxService.TabIndex = 17;
			this.grpBoxService.TabStop = false;
			this.grpBoxService.Text = "제공서비스";
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(330, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(31, 15);
			this.label3.TabIndex = 16;
			this.label3.Text = "성별";
			this.tbGender.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbGender.Location = new System.Drawing.Point(363, 18);
			this.tbGender.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.tbGender.Name = "tbGender";
			this.tbGender.ReadOnly = true;
			this.tbGender.Size = new System.Drawing.Size(49, 23);
			this.tbGender.TabIndex = 15;
			this.tbGender.TabStop = false;
			this.tbGender.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(182, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(55, 15);
			this.label2.TabIndex = 14;
			this.label2.Text = "출생년월";
			this.tbCustomerBirthday.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbCustomerBirthday.Location = new System.Drawing.Point(241, 18);
			this.tbCustomerBirthday.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.tbCustomerBirthday.Name = "tbCustomerBirthday";
			this.tbCustomerBirthday.ReadOnly = true;
			this.tbCustomerBirthday.Size = new System.Drawing.Size(83, 23);
			this.tbCustomerBirthday.TabIndex = 13;
			this.tbCustomerBirthday.TabStop = false;
			this.tbCustomerBirthday.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbCustomerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbCustomerName.Location = new System.Drawing.Point(58, 18);
			this.tbCustomerName.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.tbCustomerName.Name = "tbCustomerName";
			this.tbCustomerName.ReadOnly = true;
			this.tbCustomerName.Size = new System.Drawing.Size(121, 23);
			this.tbCustomerName.TabIndex = 12;
			this.tbCustomerName.TabStop = false;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 15);
			this.label1.TabIndex = 11;
			this.label1.Text = "환자명";
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(417, 22);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(67, 15);
			this.label4.TabIndex = 22;
			this.label4.Text = "이전방문일";
			this.tbPreviousVisitDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbPreviousVisitDate.Location = new System.Drawing.Point(487, 18);
			this.tbPreviousVisitDate.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.tbPreviousVisitDate.Name = "tbPreviousVisitDate";
			this.tbPreviousVisitDate.ReadOnly = true;
			this.tbPreviousVisitDate.Size = new System.Drawing.Size(83, 23);
			this.tbPreviousVisitDate.TabIndex = 21;
			this.tbPreviousVisitDate.TabStop = false;
			this.tbPreviousVisitDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(580, 258);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.tbPreviousVisitDate);
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.btnSave);
			base.Controls.Add(this.groupBox4);
			base.Controls.Add(this.grpBoxService);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.tbGender);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.tbCustomerBirthday);
			base.Controls.Add(this.tbCustomerName);
			base.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Malgun Gothic", 9f);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FrmCustomerSetting";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "환자 서비스 설정";
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Compares each stored code against every button and switches matching buttons OFF. Codes
		/// with no button are ignored. A saved DTS or HNS pair therefore restores both of its
		/// buttons to OFF.
		/// </summary>
		private void SetLimitedServices(string[] limitedServices)
		{
			if (limitedServices != null && limitedServices.Length != 0)
			{
				string[] serviceCodes = limitedServices;
				for (int i = 0; i < serviceCodes.Length; i++)
				{
					string limitedService = serviceCodes[i];
					ServicePictureButton[] servicePictureButtons = this.servicePictureButtons;
					for (int j = 0; j < servicePictureButtons.Length; j++)
					{
						ServicePictureButton button = servicePictureButtons[j];
						if (button.ServiceCode.Equals(limitedService))
						{
							button.ChangeToggleState(ServicePictureButton.Toggle.OFF);
						}
					}
				}
			}
		}

		private void tbMemo_TextChanged(object sender, EventArgs e)
		{
			// Shows the current length against MaxLength, for example "12/100".
			this.lblMemoLengthDisplay.Text = string.Format("{0}/{1}", this.tbMemo.TextLength, this.tbMemo.MaxLength);
		}
	}
}
