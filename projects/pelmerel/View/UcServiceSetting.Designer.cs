namespace Evdevio.View
{
    partial class UcServiceSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tabServiceSetting = new System.Windows.Forms.TabControl();
            this.tabPageServiceInfo = new System.Windows.Forms.TabPage();
            this.btnCancelSubscriptionInfo = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.grpBoxProvidngServices = new System.Windows.Forms.GroupBox();
            this.tbServiceId = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbSubscribeProductDesc = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbSubscribeDate = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbSubscribeProductName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSaveSubscriptionInfo = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnGetServiceInfo = new System.Windows.Forms.Button();
            this.tbLoginPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbLoginId = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageServiceEnv = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbHistoryStoringDays = new System.Windows.Forms.ComboBox();
            this.btnGetSvcSetting = new System.Windows.Forms.Button();
            this.btnCancelServiceSetting = new System.Windows.Forms.Button();
            this.btnSaveServiceSetting = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.rbtnB5Paper = new System.Windows.Forms.RadioButton();
            this.rbtnA4Paper = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbDataPc = new System.Windows.Forms.ComboBox();
            this.cmbMyPcInfo = new System.Windows.Forms.ComboBox();
            this.btnThisIsMain = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rbtnDtsPriorPrint = new System.Windows.Forms.RadioButton();
            this.rbtnMultiPageDts = new System.Windows.Forms.RadioButton();
            this.rbtnSinglePageDts = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rbtnEnvelop = new System.Windows.Forms.RadioButton();
            this.rbtnPaper = new System.Windows.Forms.RadioButton();
            this.cmbPrinterSetting = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbHnsPrint = new System.Windows.Forms.CheckBox();
            this.cbDtsPrint = new System.Windows.Forms.CheckBox();
            this.gbDrugEnv = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbDtsEnvlPrinterSetting = new System.Windows.Forms.ComboBox();
            this.lblDtsPrinterNoty = new System.Windows.Forms.Label();
            this.cbDtsEnvl = new System.Windows.Forms.CheckBox();
            this.tabPagePrintLayout = new System.Windows.Forms.TabPage();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.rbtnA5VerticalPrint = new System.Windows.Forms.RadioButton();
            this.rbtnA5HorizontalPrint = new System.Windows.Forms.RadioButton();
            this.cbDtsImagePrinting = new System.Windows.Forms.CheckBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.cbServiceLimitUnnotice = new System.Windows.Forms.CheckBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.cbShrinkToFit = new System.Windows.Forms.CheckBox();
            this.cbPrintBackground = new System.Windows.Forms.CheckBox();
            this.cbEmptyFooter = new System.Windows.Forms.CheckBox();
            this.cbEmptyHeader = new System.Windows.Forms.CheckBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.btnA4MarginSetting = new System.Windows.Forms.Button();
            this.btnA4DefaultMargin = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.tbA4BottomMargin = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbA4TopMargin = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbA4RightMargin = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbA4LeftMargin = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cbEpharmUseFlag = new System.Windows.Forms.CheckBox();
            this.tabServiceSetting.SuspendLayout();
            this.tabPageServiceInfo.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageServiceEnv.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbDrugEnv.SuspendLayout();
            this.tabPagePrintLayout.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabServiceSetting
            // 
            this.tabServiceSetting.Controls.Add(this.tabPageServiceInfo);
            this.tabServiceSetting.Controls.Add(this.tabPageServiceEnv);
            this.tabServiceSetting.Controls.Add(this.tabPagePrintLayout);
            this.tabServiceSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabServiceSetting.Location = new System.Drawing.Point(0, 0);
            this.tabServiceSetting.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabServiceSetting.Name = "tabServiceSetting";
            this.tabServiceSetting.SelectedIndex = 0;
            this.tabServiceSetting.Size = new System.Drawing.Size(830, 530);
            this.tabServiceSetting.TabIndex = 0;
            this.tabServiceSetting.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabServiceSetting_Selected);
            // 
            // tabPageServiceInfo
            // 
            this.tabPageServiceInfo.Controls.Add(this.btnCancelSubscriptionInfo);
            this.tabPageServiceInfo.Controls.Add(this.groupBox2);
            this.tabPageServiceInfo.Controls.Add(this.btnSaveSubscriptionInfo);
            this.tabPageServiceInfo.Controls.Add(this.groupBox1);
            this.tabPageServiceInfo.Location = new System.Drawing.Point(4, 24);
            this.tabPageServiceInfo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageServiceInfo.Name = "tabPageServiceInfo";
            this.tabPageServiceInfo.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageServiceInfo.Size = new System.Drawing.Size(822, 502);
            this.tabPageServiceInfo.TabIndex = 1;
            this.tabPageServiceInfo.Text = "서비스정보";
            this.tabPageServiceInfo.UseVisualStyleBackColor = true;
            // 
            // btnCancelSubscriptionInfo
            // 
            this.btnCancelSubscriptionInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.btnCancelSubscriptionInfo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnCancelSubscriptionInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelSubscriptionInfo.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnCancelSubscriptionInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.btnCancelSubscriptionInfo.Location = new System.Drawing.Point(436, 464);
            this.btnCancelSubscriptionInfo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancelSubscriptionInfo.Name = "btnCancelSubscriptionInfo";
            this.btnCancelSubscriptionInfo.Size = new System.Drawing.Size(80, 30);
            this.btnCancelSubscriptionInfo.TabIndex = 8;
            this.btnCancelSubscriptionInfo.Text = "취소";
            this.btnCancelSubscriptionInfo.UseVisualStyleBackColor = false;
            this.btnCancelSubscriptionInfo.Click += new System.EventHandler(this.btnCancelSubscriptionInfo_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.grpBoxProvidngServices);
            this.groupBox2.Controls.Add(this.tbServiceId);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.tbSubscribeProductDesc);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.tbSubscribeDate);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.tbSubscribeProductName);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(6, 96);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(810, 339);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "가입상품정보";
            // 
            // grpBoxProvidngServices
            // 
            this.grpBoxProvidngServices.Location = new System.Drawing.Point(119, 213);
            this.grpBoxProvidngServices.Name = "grpBoxProvidngServices";
            this.grpBoxProvidngServices.Size = new System.Drawing.Size(665, 113);
            this.grpBoxProvidngServices.TabIndex = 13;
            this.grpBoxProvidngServices.TabStop = false;
            // 
            // tbServiceId
            // 
            this.tbServiceId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbServiceId.Location = new System.Drawing.Point(117, 23);
            this.tbServiceId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbServiceId.Name = "tbServiceId";
            this.tbServiceId.ReadOnly = true;
            this.tbServiceId.Size = new System.Drawing.Size(182, 23);
            this.tbServiceId.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "서비스일련번호";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 213);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(91, 15);
            this.label7.TabIndex = 12;
            this.label7.Text = "제공서비스유형";
            // 
            // tbSubscribeProductDesc
            // 
            this.tbSubscribeProductDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSubscribeProductDesc.Location = new System.Drawing.Point(117, 116);
            this.tbSubscribeProductDesc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbSubscribeProductDesc.Multiline = true;
            this.tbSubscribeProductDesc.Name = "tbSubscribeProductDesc";
            this.tbSubscribeProductDesc.ReadOnly = true;
            this.tbSubscribeProductDesc.Size = new System.Drawing.Size(668, 90);
            this.tbSubscribeProductDesc.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 121);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 15);
            this.label6.TabIndex = 10;
            this.label6.Text = "가입상품설명";
            // 
            // tbSubscribeDate
            // 
            this.tbSubscribeDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSubscribeDate.Location = new System.Drawing.Point(117, 85);
            this.tbSubscribeDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbSubscribeDate.Name = "tbSubscribeDate";
            this.tbSubscribeDate.ReadOnly = true;
            this.tbSubscribeDate.Size = new System.Drawing.Size(182, 23);
            this.tbSubscribeDate.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(43, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 15);
            this.label5.TabIndex = 8;
            this.label5.Text = "가입일자";
            // 
            // tbSubscribeProductName
            // 
            this.tbSubscribeProductName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSubscribeProductName.Location = new System.Drawing.Point(117, 53);
            this.tbSubscribeProductName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbSubscribeProductName.Name = "tbSubscribeProductName";
            this.tbSubscribeProductName.ReadOnly = true;
            this.tbSubscribeProductName.Size = new System.Drawing.Size(182, 23);
            this.tbSubscribeProductName.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(31, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "가입상품명";
            // 
            // btnSaveSubscriptionInfo
            // 
            this.btnSaveSubscriptionInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(125)))), ((int)(((byte)(0)))));
            this.btnSaveSubscriptionInfo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnSaveSubscriptionInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveSubscriptionInfo.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSaveSubscriptionInfo.ForeColor = System.Drawing.Color.White;
            this.btnSaveSubscriptionInfo.Location = new System.Drawing.Point(321, 464);
            this.btnSaveSubscriptionInfo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSaveSubscriptionInfo.Name = "btnSaveSubscriptionInfo";
            this.btnSaveSubscriptionInfo.Size = new System.Drawing.Size(80, 30);
            this.btnSaveSubscriptionInfo.TabIndex = 6;
            this.btnSaveSubscriptionInfo.Text = "저장";
            this.btnSaveSubscriptionInfo.UseVisualStyleBackColor = false;
            this.btnSaveSubscriptionInfo.Click += new System.EventHandler(this.btnSaveSubscriptionInfo_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnGetServiceInfo);
            this.groupBox1.Controls.Add(this.tbLoginPassword);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbLoginId);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(6, 10);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(810, 78);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "인증정보";
            // 
            // btnGetServiceInfo
            // 
            this.btnGetServiceInfo.BackColor = System.Drawing.SystemColors.Info;
            this.btnGetServiceInfo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnGetServiceInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGetServiceInfo.Font = new System.Drawing.Font("Malgun Gothic", 9.25F, System.Drawing.FontStyle.Bold);
            this.btnGetServiceInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.btnGetServiceInfo.Location = new System.Drawing.Point(306, 23);
            this.btnGetServiceInfo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnGetServiceInfo.Name = "btnGetServiceInfo";
            this.btnGetServiceInfo.Size = new System.Drawing.Size(110, 40);
            this.btnGetServiceInfo.TabIndex = 7;
            this.btnGetServiceInfo.Text = "가입정보조회";
            this.btnGetServiceInfo.UseVisualStyleBackColor = false;
            this.btnGetServiceInfo.Click += new System.EventHandler(this.btnGetServiceInfo_Click);
            // 
            // tbLoginPassword
            // 
            this.tbLoginPassword.BackColor = System.Drawing.Color.Beige;
            this.tbLoginPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbLoginPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.tbLoginPassword.Location = new System.Drawing.Point(117, 46);
            this.tbLoginPassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbLoginPassword.Name = "tbLoginPassword";
            this.tbLoginPassword.PasswordChar = '*';
            this.tbLoginPassword.Size = new System.Drawing.Size(182, 23);
            this.tbLoginPassword.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "로그인암호";
            // 
            // tbLoginId
            // 
            this.tbLoginId.BackColor = System.Drawing.Color.Beige;
            this.tbLoginId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbLoginId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.tbLoginId.Location = new System.Drawing.Point(117, 18);
            this.tbLoginId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbLoginId.Name = "tbLoginId";
            this.tbLoginId.Size = new System.Drawing.Size(182, 23);
            this.tbLoginId.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(43, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "로그인ID";
            // 
            // tabPageServiceEnv
            // 
            this.tabPageServiceEnv.Controls.Add(this.groupBox9);
            this.tabPageServiceEnv.Controls.Add(this.btnGetSvcSetting);
            this.tabPageServiceEnv.Controls.Add(this.btnCancelServiceSetting);
            this.tabPageServiceEnv.Controls.Add(this.btnSaveServiceSetting);
            this.tabPageServiceEnv.Controls.Add(this.groupBox8);
            this.tabPageServiceEnv.Controls.Add(this.groupBox7);
            this.tabPageServiceEnv.Controls.Add(this.groupBox4);
            this.tabPageServiceEnv.Controls.Add(this.groupBox3);
            this.tabPageServiceEnv.Controls.Add(this.gbDrugEnv);
            this.tabPageServiceEnv.Location = new System.Drawing.Point(4, 24);
            this.tabPageServiceEnv.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageServiceEnv.Name = "tabPageServiceEnv";
            this.tabPageServiceEnv.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageServiceEnv.Size = new System.Drawing.Size(822, 502);
            this.tabPageServiceEnv.TabIndex = 0;
            this.tabPageServiceEnv.Text = "서비스환경";
            this.tabPageServiceEnv.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label8);
            this.groupBox9.Controls.Add(this.cmbHistoryStoringDays);
            this.groupBox9.Location = new System.Drawing.Point(656, 177);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(153, 139);
            this.groupBox9.TabIndex = 45;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "기타 설정";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(119, 15);
            this.label8.TabIndex = 6;
            this.label8.Text = "서비스이력 보관일수";
            // 
            // cmbHistoryStoringDays
            // 
            this.cmbHistoryStoringDays.BackColor = System.Drawing.Color.Beige;
            this.cmbHistoryStoringDays.FormattingEnabled = true;
            this.cmbHistoryStoringDays.Location = new System.Drawing.Point(9, 42);
            this.cmbHistoryStoringDays.Name = "cmbHistoryStoringDays";
            this.cmbHistoryStoringDays.Size = new System.Drawing.Size(134, 23);
            this.cmbHistoryStoringDays.TabIndex = 0;
            // 
            // btnGetSvcSetting
            // 
            this.btnGetSvcSetting.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.btnGetSvcSetting.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnGetSvcSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGetSvcSetting.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnGetSvcSetting.ForeColor = System.Drawing.Color.White;
            this.btnGetSvcSetting.Location = new System.Drawing.Point(261, 464);
            this.btnGetSvcSetting.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnGetSvcSetting.Name = "btnGetSvcSetting";
            this.btnGetSvcSetting.Size = new System.Drawing.Size(106, 30);
            this.btnGetSvcSetting.TabIndex = 43;
            this.btnGetSvcSetting.Text = "설정가져오기";
            this.btnGetSvcSetting.UseVisualStyleBackColor = false;
            this.btnGetSvcSetting.Click += new System.EventHandler(this.btnGetSvcSetting_Click);
            // 
            // btnCancelServiceSetting
            // 
            this.btnCancelServiceSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.btnCancelServiceSetting.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnCancelServiceSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelServiceSetting.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnCancelServiceSetting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.btnCancelServiceSetting.Location = new System.Drawing.Point(492, 464);
            this.btnCancelServiceSetting.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancelServiceSetting.Name = "btnCancelServiceSetting";
            this.btnCancelServiceSetting.Size = new System.Drawing.Size(80, 30);
            this.btnCancelServiceSetting.TabIndex = 42;
            this.btnCancelServiceSetting.Text = "취소";
            this.btnCancelServiceSetting.UseVisualStyleBackColor = false;
            this.btnCancelServiceSetting.Click += new System.EventHandler(this.btnCancelServiceSetting_Click);
            // 
            // btnSaveServiceSetting
            // 
            this.btnSaveServiceSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(125)))), ((int)(((byte)(0)))));
            this.btnSaveServiceSetting.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnSaveServiceSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveServiceSetting.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSaveServiceSetting.ForeColor = System.Drawing.Color.White;
            this.btnSaveServiceSetting.Location = new System.Drawing.Point(386, 464);
            this.btnSaveServiceSetting.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSaveServiceSetting.Name = "btnSaveServiceSetting";
            this.btnSaveServiceSetting.Size = new System.Drawing.Size(80, 30);
            this.btnSaveServiceSetting.TabIndex = 41;
            this.btnSaveServiceSetting.Text = "저장";
            this.btnSaveServiceSetting.UseVisualStyleBackColor = false;
            this.btnSaveServiceSetting.Click += new System.EventHandler(this.btnSaveServiceSetting_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.rbtnB5Paper);
            this.groupBox8.Controls.Add(this.rbtnA4Paper);
            this.groupBox8.Location = new System.Drawing.Point(6, 7);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(486, 49);
            this.groupBox8.TabIndex = 3;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "헬스네비 서비스 용지";
            // 
            // rbtnB5Paper
            // 
            this.rbtnB5Paper.AutoSize = true;
            this.rbtnB5Paper.Location = new System.Drawing.Point(296, 21);
            this.rbtnB5Paper.Name = "rbtnB5Paper";
            this.rbtnB5Paper.Size = new System.Drawing.Size(129, 19);
            this.rbtnB5Paper.TabIndex = 1;
            this.rbtnB5Paper.TabStop = true;
            this.rbtnB5Paper.Text = "B5용지(176 × 250)";
            this.rbtnB5Paper.UseVisualStyleBackColor = true;
            this.rbtnB5Paper.CheckedChanged += new System.EventHandler(this.radioButtonPaperSize_CheckedChanged);
            // 
            // rbtnA4Paper
            // 
            this.rbtnA4Paper.AutoSize = true;
            this.rbtnA4Paper.Location = new System.Drawing.Point(50, 21);
            this.rbtnA4Paper.Name = "rbtnA4Paper";
            this.rbtnA4Paper.Size = new System.Drawing.Size(130, 19);
            this.rbtnA4Paper.TabIndex = 0;
            this.rbtnA4Paper.TabStop = true;
            this.rbtnA4Paper.Text = "A4용지(210 × 297)";
            this.rbtnA4Paper.UseVisualStyleBackColor = true;
            this.rbtnA4Paper.CheckedChanged += new System.EventHandler(this.radioButtonPaperSize_CheckedChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label10);
            this.groupBox7.Controls.Add(this.cmbDataPc);
            this.groupBox7.Controls.Add(this.cmbMyPcInfo);
            this.groupBox7.Controls.Add(this.btnThisIsMain);
            this.groupBox7.Location = new System.Drawing.Point(6, 327);
            this.groupBox7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox7.Size = new System.Drawing.Size(304, 121);
            this.groupBox7.TabIndex = 2;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "데이터 저장 PC 정보";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Malgun Gothic", 10F);
            this.label10.ForeColor = System.Drawing.Color.Blue;
            this.label10.Location = new System.Drawing.Point(13, 60);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(142, 19);
            this.label10.TabIndex = 48;
            this.label10.Text = "이 PC를 데이터 PC로";
            // 
            // cmbDataPc
            // 
            this.cmbDataPc.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbDataPc.Enabled = false;
            this.cmbDataPc.FormattingEnabled = true;
            this.cmbDataPc.Location = new System.Drawing.Point(13, 23);
            this.cmbDataPc.Name = "cmbDataPc";
            this.cmbDataPc.Size = new System.Drawing.Size(234, 23);
            this.cmbDataPc.TabIndex = 49;
            // 
            // cmbMyPcInfo
            // 
            this.cmbMyPcInfo.FormattingEnabled = true;
            this.cmbMyPcInfo.Location = new System.Drawing.Point(13, 82);
            this.cmbMyPcInfo.Name = "cmbMyPcInfo";
            this.cmbMyPcInfo.Size = new System.Drawing.Size(234, 23);
            this.cmbMyPcInfo.TabIndex = 47;
            // 
            // btnThisIsMain
            // 
            this.btnThisIsMain.BackColor = System.Drawing.Color.Red;
            this.btnThisIsMain.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnThisIsMain.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnThisIsMain.ForeColor = System.Drawing.Color.White;
            this.btnThisIsMain.Location = new System.Drawing.Point(257, 82);
            this.btnThisIsMain.Name = "btnThisIsMain";
            this.btnThisIsMain.Size = new System.Drawing.Size(39, 23);
            this.btnThisIsMain.TabIndex = 46;
            this.btnThisIsMain.Text = "설정";
            this.btnThisIsMain.UseVisualStyleBackColor = false;
            this.btnThisIsMain.Click += new System.EventHandler(this.btnThisIsMain_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox6);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.cmbPrinterSetting);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Location = new System.Drawing.Point(6, 176);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Size = new System.Drawing.Size(644, 140);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "인쇄방식 설정";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rbtnDtsPriorPrint);
            this.groupBox6.Controls.Add(this.rbtnMultiPageDts);
            this.groupBox6.Controls.Add(this.rbtnSinglePageDts);
            this.groupBox6.Location = new System.Drawing.Point(307, 20);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox6.Size = new System.Drawing.Size(331, 112);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "복약약물이 많은 경우";
            // 
            // rbtnDtsPriorPrint
            // 
            this.rbtnDtsPriorPrint.AutoSize = true;
            this.rbtnDtsPriorPrint.Location = new System.Drawing.Point(12, 54);
            this.rbtnDtsPriorPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtnDtsPriorPrint.Name = "rbtnDtsPriorPrint";
            this.rbtnDtsPriorPrint.Size = new System.Drawing.Size(253, 19);
            this.rbtnDtsPriorPrint.TabIndex = 2;
            this.rbtnDtsPriorPrint.TabStop = true;
            this.rbtnDtsPriorPrint.Text = "약물 우선 인쇄 (컨텐츠 미출력 될 수 있음)";
            this.rbtnDtsPriorPrint.UseVisualStyleBackColor = true;
            // 
            // rbtnMultiPageDts
            // 
            this.rbtnMultiPageDts.AutoSize = true;
            this.rbtnMultiPageDts.Location = new System.Drawing.Point(12, 24);
            this.rbtnMultiPageDts.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtnMultiPageDts.Name = "rbtnMultiPageDts";
            this.rbtnMultiPageDts.Size = new System.Drawing.Size(209, 19);
            this.rbtnMultiPageDts.TabIndex = 1;
            this.rbtnMultiPageDts.TabStop = true;
            this.rbtnMultiPageDts.Text = "모두 인쇄 (여러장 인쇄될 수 있음)";
            this.rbtnMultiPageDts.UseVisualStyleBackColor = true;
            // 
            // rbtnSinglePageDts
            // 
            this.rbtnSinglePageDts.AutoSize = true;
            this.rbtnSinglePageDts.Location = new System.Drawing.Point(12, 84);
            this.rbtnSinglePageDts.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtnSinglePageDts.Name = "rbtnSinglePageDts";
            this.rbtnSinglePageDts.Size = new System.Drawing.Size(304, 19);
            this.rbtnSinglePageDts.TabIndex = 0;
            this.rbtnSinglePageDts.TabStop = true;
            this.rbtnSinglePageDts.Text = "약물 축약 인쇄 (약물이 7개 까지만 인쇄 될 수 있음)";
            this.rbtnSinglePageDts.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rbtnEnvelop);
            this.groupBox5.Controls.Add(this.rbtnPaper);
            this.groupBox5.Location = new System.Drawing.Point(17, 78);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox5.Size = new System.Drawing.Size(272, 54);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "용지형식";
            // 
            // rbtnEnvelop
            // 
            this.rbtnEnvelop.AutoSize = true;
            this.rbtnEnvelop.Location = new System.Drawing.Point(152, 19);
            this.rbtnEnvelop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtnEnvelop.Name = "rbtnEnvelop";
            this.rbtnEnvelop.Size = new System.Drawing.Size(113, 19);
            this.rbtnEnvelop.TabIndex = 1;
            this.rbtnEnvelop.TabStop = true;
            this.rbtnEnvelop.Text = "특별봉투(A4,B5)";
            this.rbtnEnvelop.UseVisualStyleBackColor = true;
            // 
            // rbtnPaper
            // 
            this.rbtnPaper.AutoSize = true;
            this.rbtnPaper.Location = new System.Drawing.Point(9, 19);
            this.rbtnPaper.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtnPaper.Name = "rbtnPaper";
            this.rbtnPaper.Size = new System.Drawing.Size(97, 19);
            this.rbtnPaper.TabIndex = 0;
            this.rbtnPaper.TabStop = true;
            this.rbtnPaper.Text = "일반복사용지";
            this.rbtnPaper.UseVisualStyleBackColor = true;
            // 
            // cmbPrinterSetting
            // 
            this.cmbPrinterSetting.BackColor = System.Drawing.Color.Beige;
            this.cmbPrinterSetting.FormattingEnabled = true;
            this.cmbPrinterSetting.Location = new System.Drawing.Point(13, 40);
            this.cmbPrinterSetting.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbPrinterSetting.Name = "cmbPrinterSetting";
            this.cmbPrinterSetting.Size = new System.Drawing.Size(266, 23);
            this.cmbPrinterSetting.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(14, 20);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(123, 15);
            this.label18.TabIndex = 0;
            this.label18.Text = "헬스네비 프린터 설정";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbHnsPrint);
            this.groupBox3.Controls.Add(this.cbDtsPrint);
            this.groupBox3.Location = new System.Drawing.Point(6, 59);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox3.Size = new System.Drawing.Size(486, 112);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "사용서비스 선택";
            // 
            // cbHnsPrint
            // 
            this.cbHnsPrint.AutoSize = true;
            this.cbHnsPrint.Image = global::Evdevio.Properties.Resources.hns_a4;
            this.cbHnsPrint.Location = new System.Drawing.Point(297, 11);
            this.cbHnsPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbHnsPrint.Name = "cbHnsPrint";
            this.cbHnsPrint.Size = new System.Drawing.Size(95, 98);
            this.cbHnsPrint.TabIndex = 35;
            this.cbHnsPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cbHnsPrint.UseVisualStyleBackColor = true;
            // 
            // cbDtsPrint
            // 
            this.cbDtsPrint.AutoSize = true;
            this.cbDtsPrint.Image = global::Evdevio.Properties.Resources.dts_a4;
            this.cbDtsPrint.Location = new System.Drawing.Point(50, 11);
            this.cbDtsPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbDtsPrint.Name = "cbDtsPrint";
            this.cbDtsPrint.Size = new System.Drawing.Size(95, 98);
            this.cbDtsPrint.TabIndex = 34;
            this.cbDtsPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cbDtsPrint.UseVisualStyleBackColor = true;
            // 
            // gbDrugEnv
            // 
            this.gbDrugEnv.BackColor = System.Drawing.Color.Transparent;
            this.gbDrugEnv.Controls.Add(this.label9);
            this.gbDrugEnv.Controls.Add(this.cmbDtsEnvlPrinterSetting);
            this.gbDrugEnv.Controls.Add(this.lblDtsPrinterNoty);
            this.gbDrugEnv.Controls.Add(this.cbDtsEnvl);
            this.gbDrugEnv.Location = new System.Drawing.Point(515, 8);
            this.gbDrugEnv.Name = "gbDrugEnv";
            this.gbDrugEnv.Size = new System.Drawing.Size(294, 163);
            this.gbDrugEnv.TabIndex = 44;
            this.gbDrugEnv.TabStop = false;
            this.gbDrugEnv.Text = "약봉투(A5) 복약 사용";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 108);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(111, 15);
            this.label9.TabIndex = 6;
            this.label9.Text = "약봉투 프린터 설정";
            // 
            // cmbDtsEnvlPrinterSetting
            // 
            this.cmbDtsEnvlPrinterSetting.BackColor = System.Drawing.Color.Beige;
            this.cmbDtsEnvlPrinterSetting.FormattingEnabled = true;
            this.cmbDtsEnvlPrinterSetting.Location = new System.Drawing.Point(11, 127);
            this.cmbDtsEnvlPrinterSetting.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbDtsEnvlPrinterSetting.Name = "cmbDtsEnvlPrinterSetting";
            this.cmbDtsEnvlPrinterSetting.Size = new System.Drawing.Size(266, 23);
            this.cmbDtsEnvlPrinterSetting.TabIndex = 35;
            // 
            // lblDtsPrinterNoty
            // 
            this.lblDtsPrinterNoty.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblDtsPrinterNoty.Location = new System.Drawing.Point(109, 18);
            this.lblDtsPrinterNoty.Name = "lblDtsPrinterNoty";
            this.lblDtsPrinterNoty.Size = new System.Drawing.Size(179, 30);
            this.lblDtsPrinterNoty.TabIndex = 34;
            this.lblDtsPrinterNoty.Text = "* 프린터 설정은 개별 약국 프로그램에서 설정해야 합니다";
            // 
            // cbDtsEnvl
            // 
            this.cbDtsEnvl.AutoSize = true;
            this.cbDtsEnvl.Image = global::Evdevio.Properties.Resources.dts_envl;
            this.cbDtsEnvl.Location = new System.Drawing.Point(14, 18);
            this.cbDtsEnvl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbDtsEnvl.Name = "cbDtsEnvl";
            this.cbDtsEnvl.Size = new System.Drawing.Size(95, 98);
            this.cbDtsEnvl.TabIndex = 33;
            this.cbDtsEnvl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cbDtsEnvl.UseVisualStyleBackColor = true;
            this.cbDtsEnvl.CheckedChanged += new System.EventHandler(this.cbDtsEnvl_CheckedChanged);
            // 
            // tabPagePrintLayout
            // 
            this.tabPagePrintLayout.Controls.Add(this.groupBox12);
            this.tabPagePrintLayout.Controls.Add(this.groupBox11);
            this.tabPagePrintLayout.Controls.Add(this.groupBox13);
            this.tabPagePrintLayout.Location = new System.Drawing.Point(4, 24);
            this.tabPagePrintLayout.Name = "tabPagePrintLayout";
            this.tabPagePrintLayout.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePrintLayout.Size = new System.Drawing.Size(822, 502);
            this.tabPagePrintLayout.TabIndex = 2;
            this.tabPagePrintLayout.Text = "기타 환경 설정";
            this.tabPagePrintLayout.UseVisualStyleBackColor = true;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.groupBox14);
            this.groupBox12.Controls.Add(this.cbDtsImagePrinting);
            this.groupBox12.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(0)))), ((int)(((byte)(18)))));
            this.groupBox12.Location = new System.Drawing.Point(20, 338);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(375, 125);
            this.groupBox12.TabIndex = 6;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "전산약봉투 출력물 설정";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.rbtnA5VerticalPrint);
            this.groupBox14.Controls.Add(this.rbtnA5HorizontalPrint);
            this.groupBox14.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.groupBox14.Location = new System.Drawing.Point(154, 22);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(200, 58);
            this.groupBox14.TabIndex = 16;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "출력방향";
            // 
            // rbtnA5VerticalPrint
            // 
            this.rbtnA5VerticalPrint.AutoSize = true;
            this.rbtnA5VerticalPrint.ForeColor = System.Drawing.Color.Black;
            this.rbtnA5VerticalPrint.Location = new System.Drawing.Point(125, 26);
            this.rbtnA5VerticalPrint.Name = "rbtnA5VerticalPrint";
            this.rbtnA5VerticalPrint.Size = new System.Drawing.Size(49, 19);
            this.rbtnA5VerticalPrint.TabIndex = 1;
            this.rbtnA5VerticalPrint.TabStop = true;
            this.rbtnA5VerticalPrint.Text = "세로";
            this.rbtnA5VerticalPrint.UseVisualStyleBackColor = true;
            this.rbtnA5VerticalPrint.CheckedChanged += new System.EventHandler(this.radioButtonA5PrintingWay_CheckedChanged);
            // 
            // rbtnA5HorizontalPrint
            // 
            this.rbtnA5HorizontalPrint.AutoSize = true;
            this.rbtnA5HorizontalPrint.ForeColor = System.Drawing.Color.Black;
            this.rbtnA5HorizontalPrint.Location = new System.Drawing.Point(23, 26);
            this.rbtnA5HorizontalPrint.Name = "rbtnA5HorizontalPrint";
            this.rbtnA5HorizontalPrint.Size = new System.Drawing.Size(49, 19);
            this.rbtnA5HorizontalPrint.TabIndex = 0;
            this.rbtnA5HorizontalPrint.TabStop = true;
            this.rbtnA5HorizontalPrint.Text = "가로";
            this.rbtnA5HorizontalPrint.UseVisualStyleBackColor = true;
            this.rbtnA5HorizontalPrint.CheckedChanged += new System.EventHandler(this.radioButtonA5PrintingWay_CheckedChanged);
            // 
            // cbDtsImagePrinting
            // 
            this.cbDtsImagePrinting.AutoSize = true;
            this.cbDtsImagePrinting.ForeColor = System.Drawing.Color.Black;
            this.cbDtsImagePrinting.Location = new System.Drawing.Point(24, 28);
            this.cbDtsImagePrinting.Name = "cbDtsImagePrinting";
            this.cbDtsImagePrinting.Size = new System.Drawing.Size(106, 19);
            this.cbDtsImagePrinting.TabIndex = 15;
            this.cbDtsImagePrinting.Text = "출력 방향 설정";
            this.cbDtsImagePrinting.UseVisualStyleBackColor = true;
            this.cbDtsImagePrinting.CheckedChanged += new System.EventHandler(this.cbDtsImagePrint_CheckedChanged);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.cbEpharmUseFlag);
            this.groupBox11.Controls.Add(this.cbServiceLimitUnnotice);
            this.groupBox11.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(0)))), ((int)(((byte)(18)))));
            this.groupBox11.Location = new System.Drawing.Point(421, 24);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(372, 454);
            this.groupBox11.TabIndex = 5;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "기타 옵션 설정";
            // 
            // cbServiceLimitUnnotice
            // 
            this.cbServiceLimitUnnotice.AutoSize = true;
            this.cbServiceLimitUnnotice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.cbServiceLimitUnnotice.Location = new System.Drawing.Point(19, 39);
            this.cbServiceLimitUnnotice.Name = "cbServiceLimitUnnotice";
            this.cbServiceLimitUnnotice.Size = new System.Drawing.Size(186, 19);
            this.cbServiceLimitUnnotice.TabIndex = 0;
            this.cbServiceLimitUnnotice.Text = "서비스 제한 알림 상차 미표시";
            this.cbServiceLimitUnnotice.UseVisualStyleBackColor = true;
            this.cbServiceLimitUnnotice.CheckedChanged += new System.EventHandler(this.cbServiceLimitUnnotice_CheckedChanged);
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.cbShrinkToFit);
            this.groupBox13.Controls.Add(this.cbPrintBackground);
            this.groupBox13.Controls.Add(this.cbEmptyFooter);
            this.groupBox13.Controls.Add(this.cbEmptyHeader);
            this.groupBox13.Controls.Add(this.groupBox10);
            this.groupBox13.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.groupBox13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(0)))), ((int)(((byte)(18)))));
            this.groupBox13.Location = new System.Drawing.Point(20, 24);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(376, 299);
            this.groupBox13.TabIndex = 4;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "A4 출력물 설정";
            // 
            // cbShrinkToFit
            // 
            this.cbShrinkToFit.AutoSize = true;
            this.cbShrinkToFit.ForeColor = System.Drawing.Color.Black;
            this.cbShrinkToFit.Location = new System.Drawing.Point(192, 263);
            this.cbShrinkToFit.Name = "cbShrinkToFit";
            this.cbShrinkToFit.Size = new System.Drawing.Size(174, 19);
            this.cbShrinkToFit.TabIndex = 17;
            this.cbShrinkToFit.Text = "크기에 맞게 축소 사용 안함";
            this.cbShrinkToFit.UseVisualStyleBackColor = true;
            // 
            // cbPrintBackground
            // 
            this.cbPrintBackground.AutoSize = true;
            this.cbPrintBackground.ForeColor = System.Drawing.Color.Black;
            this.cbPrintBackground.Location = new System.Drawing.Point(11, 263);
            this.cbPrintBackground.Name = "cbPrintBackground";
            this.cbPrintBackground.Size = new System.Drawing.Size(174, 19);
            this.cbPrintBackground.TabIndex = 16;
            this.cbPrintBackground.Text = "배경색 및 이미지 인쇄 안함";
            this.cbPrintBackground.UseVisualStyleBackColor = true;
            // 
            // cbEmptyFooter
            // 
            this.cbEmptyFooter.AutoSize = true;
            this.cbEmptyFooter.ForeColor = System.Drawing.Color.Black;
            this.cbEmptyFooter.Location = new System.Drawing.Point(192, 233);
            this.cbEmptyFooter.Name = "cbEmptyFooter";
            this.cbEmptyFooter.Size = new System.Drawing.Size(102, 19);
            this.cbEmptyFooter.TabIndex = 15;
            this.cbEmptyFooter.Text = "바닥글 비우기";
            this.cbEmptyFooter.UseVisualStyleBackColor = true;
            // 
            // cbEmptyHeader
            // 
            this.cbEmptyHeader.AutoSize = true;
            this.cbEmptyHeader.ForeColor = System.Drawing.Color.Black;
            this.cbEmptyHeader.Location = new System.Drawing.Point(12, 233);
            this.cbEmptyHeader.Name = "cbEmptyHeader";
            this.cbEmptyHeader.Size = new System.Drawing.Size(102, 19);
            this.cbEmptyHeader.TabIndex = 14;
            this.cbEmptyHeader.Text = "머리글 비우기";
            this.cbEmptyHeader.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.btnA4MarginSetting);
            this.groupBox10.Controls.Add(this.btnA4DefaultMargin);
            this.groupBox10.Controls.Add(this.label19);
            this.groupBox10.Controls.Add(this.label22);
            this.groupBox10.Controls.Add(this.label17);
            this.groupBox10.Controls.Add(this.label16);
            this.groupBox10.Controls.Add(this.tbA4BottomMargin);
            this.groupBox10.Controls.Add(this.label14);
            this.groupBox10.Controls.Add(this.tbA4TopMargin);
            this.groupBox10.Controls.Add(this.label15);
            this.groupBox10.Controls.Add(this.tbA4RightMargin);
            this.groupBox10.Controls.Add(this.label13);
            this.groupBox10.Controls.Add(this.tbA4LeftMargin);
            this.groupBox10.Controls.Add(this.label12);
            this.groupBox10.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.groupBox10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.groupBox10.Location = new System.Drawing.Point(90, 22);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(188, 196);
            this.groupBox10.TabIndex = 0;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "여백 설정";
            // 
            // btnA4MarginSetting
            // 
            this.btnA4MarginSetting.BackColor = System.Drawing.Color.Beige;
            this.btnA4MarginSetting.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnA4MarginSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnA4MarginSetting.Font = new System.Drawing.Font("Malgun Gothic", 9.25F, System.Drawing.FontStyle.Bold);
            this.btnA4MarginSetting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.btnA4MarginSetting.Location = new System.Drawing.Point(104, 149);
            this.btnA4MarginSetting.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnA4MarginSetting.Name = "btnA4MarginSetting";
            this.btnA4MarginSetting.Size = new System.Drawing.Size(60, 30);
            this.btnA4MarginSetting.TabIndex = 46;
            this.btnA4MarginSetting.Text = "저장";
            this.btnA4MarginSetting.UseVisualStyleBackColor = false;
            this.btnA4MarginSetting.Click += new System.EventHandler(this.btnA4MarginSetting_Click);
            // 
            // btnA4DefaultMargin
            // 
            this.btnA4DefaultMargin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.btnA4DefaultMargin.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnA4DefaultMargin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnA4DefaultMargin.Font = new System.Drawing.Font("Malgun Gothic", 9.25F, System.Drawing.FontStyle.Bold);
            this.btnA4DefaultMargin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.btnA4DefaultMargin.Location = new System.Drawing.Point(24, 149);
            this.btnA4DefaultMargin.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnA4DefaultMargin.Name = "btnA4DefaultMargin";
            this.btnA4DefaultMargin.Size = new System.Drawing.Size(60, 30);
            this.btnA4DefaultMargin.TabIndex = 45;
            this.btnA4DefaultMargin.Text = "기본값";
            this.btnA4DefaultMargin.UseVisualStyleBackColor = false;
            this.btnA4DefaultMargin.Click += new System.EventHandler(this.btnA4DefaultMargin_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.label19.Location = new System.Drawing.Point(139, 121);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(29, 15);
            this.label19.TabIndex = 7;
            this.label19.Text = "mm";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.label22.Location = new System.Drawing.Point(139, 92);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(29, 15);
            this.label22.TabIndex = 6;
            this.label22.Text = "mm";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.label17.Location = new System.Drawing.Point(139, 63);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(29, 15);
            this.label17.TabIndex = 5;
            this.label17.Text = "mm";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.label16.Location = new System.Drawing.Point(139, 34);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(29, 15);
            this.label16.TabIndex = 4;
            this.label16.Text = "mm";
            // 
            // tbA4BottomMargin
            // 
            this.tbA4BottomMargin.BackColor = System.Drawing.Color.Beige;
            this.tbA4BottomMargin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbA4BottomMargin.Location = new System.Drawing.Point(64, 117);
            this.tbA4BottomMargin.Name = "tbA4BottomMargin";
            this.tbA4BottomMargin.Size = new System.Drawing.Size(72, 23);
            this.tbA4BottomMargin.TabIndex = 7;
            this.tbA4BottomMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.label14.Location = new System.Drawing.Point(15, 121);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(43, 15);
            this.label14.TabIndex = 3;
            this.label14.Text = "아래쪽";
            // 
            // tbA4TopMargin
            // 
            this.tbA4TopMargin.BackColor = System.Drawing.Color.Beige;
            this.tbA4TopMargin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbA4TopMargin.Location = new System.Drawing.Point(64, 88);
            this.tbA4TopMargin.Name = "tbA4TopMargin";
            this.tbA4TopMargin.Size = new System.Drawing.Size(72, 23);
            this.tbA4TopMargin.TabIndex = 5;
            this.tbA4TopMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.label15.Location = new System.Drawing.Point(15, 92);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(31, 15);
            this.label15.TabIndex = 2;
            this.label15.Text = "위쪽";
            // 
            // tbA4RightMargin
            // 
            this.tbA4RightMargin.BackColor = System.Drawing.Color.Beige;
            this.tbA4RightMargin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbA4RightMargin.Location = new System.Drawing.Point(64, 59);
            this.tbA4RightMargin.Name = "tbA4RightMargin";
            this.tbA4RightMargin.Size = new System.Drawing.Size(72, 23);
            this.tbA4RightMargin.TabIndex = 3;
            this.tbA4RightMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.label13.Location = new System.Drawing.Point(15, 63);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(43, 15);
            this.label13.TabIndex = 1;
            this.label13.Text = "오른쪽";
            // 
            // tbA4LeftMargin
            // 
            this.tbA4LeftMargin.BackColor = System.Drawing.Color.Beige;
            this.tbA4LeftMargin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbA4LeftMargin.Location = new System.Drawing.Point(64, 30);
            this.tbA4LeftMargin.Name = "tbA4LeftMargin";
            this.tbA4LeftMargin.Size = new System.Drawing.Size(72, 23);
            this.tbA4LeftMargin.TabIndex = 1;
            this.tbA4LeftMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.label12.Location = new System.Drawing.Point(15, 34);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(31, 15);
            this.label12.TabIndex = 0;
            this.label12.Text = "왼쪽";
            // 
            // cbEpharmUseFlag
            // 
            this.cbEpharmUseFlag.AutoSize = true;
            this.cbEpharmUseFlag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.cbEpharmUseFlag.Location = new System.Drawing.Point(19, 64);
            this.cbEpharmUseFlag.Name = "cbEpharmFlag";
            this.cbEpharmUseFlag.Size = new System.Drawing.Size(130, 19);
            this.cbEpharmUseFlag.TabIndex = 1;
            this.cbEpharmUseFlag.Text = "이팜 프로그램 사용";
            this.cbEpharmUseFlag.UseVisualStyleBackColor = true;
            this.cbEpharmUseFlag.CheckedChanged += new System.EventHandler(this.cbEpharmFlag_CheckedChanged);
            // 
            // UcServiceSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabServiceSetting);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UcServiceSetting";
            this.Size = new System.Drawing.Size(830, 530);
            this.tabServiceSetting.ResumeLayout(false);
            this.tabPageServiceInfo.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageServiceEnv.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbDrugEnv.ResumeLayout(false);
            this.gbDrugEnv.PerformLayout();
            this.tabPagePrintLayout.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabServiceSetting;
        private System.Windows.Forms.TabPage tabPageServiceEnv;
        private System.Windows.Forms.TabPage tabPageServiceInfo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSaveSubscriptionInfo;
        private System.Windows.Forms.TextBox tbServiceId;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbLoginPassword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbLoginId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbSubscribeProductDesc;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbSubscribeDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbSubscribeProductName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rbtnMultiPageDts;
        private System.Windows.Forms.RadioButton rbtnSinglePageDts;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton rbtnEnvelop;
        private System.Windows.Forms.RadioButton rbtnPaper;
        private System.Windows.Forms.ComboBox cmbPrinterSetting;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnGetServiceInfo;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton rbtnB5Paper;
        private System.Windows.Forms.RadioButton rbtnA4Paper;
        private System.Windows.Forms.Button btnSaveServiceSetting;
        private System.Windows.Forms.Button btnCancelServiceSetting;
        private System.Windows.Forms.Button btnCancelSubscriptionInfo;
        private System.Windows.Forms.CheckBox cbHnsPrint;
        private System.Windows.Forms.CheckBox cbDtsPrint;
        private System.Windows.Forms.GroupBox grpBoxProvidngServices;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnGetSvcSetting;
        private System.Windows.Forms.GroupBox gbDrugEnv;
        private System.Windows.Forms.Label lblDtsPrinterNoty;
        private System.Windows.Forms.CheckBox cbDtsEnvl;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbDtsEnvlPrinterSetting;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbHistoryStoringDays;
        private System.Windows.Forms.TabPage tabPagePrintLayout;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.TextBox tbA4BottomMargin;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbA4TopMargin;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbA4RightMargin;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbA4LeftMargin;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnA4DefaultMargin;
        private System.Windows.Forms.Button btnA4MarginSetting;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.RadioButton rbtnDtsPriorPrint;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.CheckBox cbServiceLimitUnnotice;
        private System.Windows.Forms.CheckBox cbShrinkToFit;
        private System.Windows.Forms.CheckBox cbPrintBackground;
        private System.Windows.Forms.CheckBox cbEmptyFooter;
        private System.Windows.Forms.CheckBox cbEmptyHeader;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.CheckBox cbDtsImagePrinting;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.RadioButton rbtnA5VerticalPrint;
        private System.Windows.Forms.RadioButton rbtnA5HorizontalPrint;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbMyPcInfo;
        private System.Windows.Forms.Button btnThisIsMain;
        private System.Windows.Forms.ComboBox cmbDataPc;
        private System.Windows.Forms.CheckBox cbEpharmUseFlag;
    }
}
