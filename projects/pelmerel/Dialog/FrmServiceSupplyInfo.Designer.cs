namespace Evdevio.Dialog
{
    partial class FrmServiceSupplyInfo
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmServiceSupplyInfo));
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.pnlWebBrowserContainer = new System.Windows.Forms.Panel();
            this.webBrowserContent = new System.Windows.Forms.WebBrowser();
            this.label9 = new System.Windows.Forms.Label();
            this.tbContentDesc = new System.Windows.Forms.TextBox();
            this.tbContentCategory = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbContentName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbCustomerName = new System.Windows.Forms.TextBox();
            this.tbCustomerBirthday = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbGender = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grpBoxBlockServices = new System.Windows.Forms.GroupBox();
            this.grpBoxSupplyServices = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.dgvPrescriptionDrug = new System.Windows.Forms.DataGridView();
            this.drugUsageInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.drugCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.drugNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.drugTakingAmountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.drugTakingCountAdayDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.drugTakingDaysDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.alterDrugCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.drugUnitPriceDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.reimburseFlagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.represcribedDrugFlagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.newDrugFlagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox5.SuspendLayout();
            this.pnlWebBrowserContainer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrescriptionDrug)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drugUsageInfoBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.pnlWebBrowserContainer);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.tbContentDesc);
            this.groupBox5.Controls.Add(this.tbContentCategory);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.tbContentName);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Location = new System.Drawing.Point(7, 266);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(549, 394);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "제공컨텐츠정보";
            // 
            // pnlWebBrowserContainer
            // 
            this.pnlWebBrowserContainer.Controls.Add(this.webBrowserContent);
            this.pnlWebBrowserContainer.Location = new System.Drawing.Point(2, 90);
            this.pnlWebBrowserContainer.Name = "pnlWebBrowserContainer";
            this.pnlWebBrowserContainer.Size = new System.Drawing.Size(539, 300);
            this.pnlWebBrowserContainer.TabIndex = 12;
            // 
            // webBrowserContent
            // 
            this.webBrowserContent.AllowWebBrowserDrop = false;
            this.webBrowserContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserContent.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserContent.Location = new System.Drawing.Point(0, 0);
            this.webBrowserContent.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserContent.Name = "webBrowserContent";
            this.webBrowserContent.Size = new System.Drawing.Size(539, 300);
            this.webBrowserContent.TabIndex = 0;
            this.webBrowserContent.TabStop = false;
            this.webBrowserContent.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(350, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 15);
            this.label9.TabIndex = 9;
            this.label9.Text = "카테고리";
            // 
            // tbContentDesc
            // 
            this.tbContentDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbContentDesc.Location = new System.Drawing.Point(84, 45);
            this.tbContentDesc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbContentDesc.Multiline = true;
            this.tbContentDesc.Name = "tbContentDesc";
            this.tbContentDesc.ReadOnly = true;
            this.tbContentDesc.Size = new System.Drawing.Size(457, 38);
            this.tbContentDesc.TabIndex = 11;
            this.tbContentDesc.TabStop = false;
            // 
            // tbContentCategory
            // 
            this.tbContentCategory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbContentCategory.Location = new System.Drawing.Point(409, 15);
            this.tbContentCategory.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbContentCategory.Name = "tbContentCategory";
            this.tbContentCategory.ReadOnly = true;
            this.tbContentCategory.Size = new System.Drawing.Size(132, 23);
            this.tbContentCategory.TabIndex = 8;
            this.tbContentCategory.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 49);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(67, 15);
            this.label8.TabIndex = 10;
            this.label8.Text = "컨텐츠설명";
            // 
            // tbContentName
            // 
            this.tbContentName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbContentName.Location = new System.Drawing.Point(85, 19);
            this.tbContentName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbContentName.Name = "tbContentName";
            this.tbContentName.ReadOnly = true;
            this.tbContentName.Size = new System.Drawing.Size(259, 23);
            this.tbContentName.TabIndex = 9;
            this.tbContentName.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 15);
            this.label7.TabIndex = 8;
            this.label7.Text = "컨텐츠명";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "환자명";
            // 
            // tbCustomerName
            // 
            this.tbCustomerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCustomerName.Location = new System.Drawing.Point(59, 15);
            this.tbCustomerName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbCustomerName.Name = "tbCustomerName";
            this.tbCustomerName.ReadOnly = true;
            this.tbCustomerName.Size = new System.Drawing.Size(134, 23);
            this.tbCustomerName.TabIndex = 1;
            this.tbCustomerName.TabStop = false;
            // 
            // tbCustomerBirthday
            // 
            this.tbCustomerBirthday.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCustomerBirthday.Location = new System.Drawing.Point(269, 15);
            this.tbCustomerBirthday.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbCustomerBirthday.Name = "tbCustomerBirthday";
            this.tbCustomerBirthday.ReadOnly = true;
            this.tbCustomerBirthday.Size = new System.Drawing.Size(83, 23);
            this.tbCustomerBirthday.TabIndex = 2;
            this.tbCustomerBirthday.TabStop = false;
            this.tbCustomerBirthday.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(210, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "출생년월";
            // 
            // tbGender
            // 
            this.tbGender.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbGender.Location = new System.Drawing.Point(500, 15);
            this.tbGender.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbGender.Name = "tbGender";
            this.tbGender.ReadOnly = true;
            this.tbGender.Size = new System.Drawing.Size(36, 23);
            this.tbGender.TabIndex = 4;
            this.tbGender.TabStop = false;
            this.tbGender.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(468, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "성별";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tbGender);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbCustomerBirthday);
            this.groupBox1.Controls.Add(this.tbCustomerName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(551, 45);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "환자정보";
            // 
            // grpBoxBlockServices
            // 
            this.grpBoxBlockServices.Location = new System.Drawing.Point(285, 51);
            this.grpBoxBlockServices.Name = "grpBoxBlockServices";
            this.grpBoxBlockServices.Size = new System.Drawing.Size(270, 80);
            this.grpBoxBlockServices.TabIndex = 9;
            this.grpBoxBlockServices.TabStop = false;
            this.grpBoxBlockServices.Text = "제공된 서비스";
            // 
            // grpBoxSupplyServices
            // 
            this.grpBoxSupplyServices.Location = new System.Drawing.Point(5, 51);
            this.grpBoxSupplyServices.Name = "grpBoxSupplyServices";
            this.grpBoxSupplyServices.Size = new System.Drawing.Size(270, 80);
            this.grpBoxSupplyServices.TabIndex = 8;
            this.grpBoxSupplyServices.TabStop = false;
            this.grpBoxSupplyServices.Text = "사용중인 서비스";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.btnClose.Location = new System.Drawing.Point(231, 665);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(95, 33);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "닫기";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dgvPrescriptionDrug
            // 
            this.dgvPrescriptionDrug.AllowUserToAddRows = false;
            this.dgvPrescriptionDrug.AllowUserToDeleteRows = false;
            this.dgvPrescriptionDrug.AutoGenerateColumns = false;
            this.dgvPrescriptionDrug.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvPrescriptionDrug.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrescriptionDrug.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvPrescriptionDrug.ColumnHeadersHeight = 30;
            this.dgvPrescriptionDrug.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPrescriptionDrug.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.drugCodeDataGridViewTextBoxColumn,
            this.drugNameDataGridViewTextBoxColumn,
            this.drugTakingAmountDataGridViewTextBoxColumn,
            this.drugTakingCountAdayDataGridViewTextBoxColumn,
            this.drugTakingDaysDataGridViewTextBoxColumn,
            this.alterDrugCodeDataGridViewTextBoxColumn,
            this.drugUnitPriceDataGridViewTextBoxColumn,
            this.reimburseFlagDataGridViewTextBoxColumn,
            this.represcribedDrugFlagDataGridViewTextBoxColumn,
            this.newDrugFlagDataGridViewTextBoxColumn});
            this.dgvPrescriptionDrug.DataSource = this.drugUsageInfoBindingSource;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(240)))), ((int)(((byte)(242)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(38)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrescriptionDrug.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPrescriptionDrug.Location = new System.Drawing.Point(9, 137);
            this.dgvPrescriptionDrug.MultiSelect = false;
            this.dgvPrescriptionDrug.Name = "dgvPrescriptionDrug";
            this.dgvPrescriptionDrug.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(240)))), ((int)(((byte)(242)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(38)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrescriptionDrug.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPrescriptionDrug.RowHeadersVisible = false;
            this.dgvPrescriptionDrug.RowTemplate.Height = 23;
            this.dgvPrescriptionDrug.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrescriptionDrug.Size = new System.Drawing.Size(546, 123);
            this.dgvPrescriptionDrug.TabIndex = 11;
            // 
            // drugUsageInfoBindingSource
            // 
            this.drugUsageInfoBindingSource.DataSource = typeof(Evdevio.Message.Service.DrugUsageInfo);
            // 
            // drugCodeDataGridViewTextBoxColumn
            // 
            this.drugCodeDataGridViewTextBoxColumn.DataPropertyName = "drugCode";
            this.drugCodeDataGridViewTextBoxColumn.HeaderText = "약품코드";
            this.drugCodeDataGridViewTextBoxColumn.Name = "drugCodeDataGridViewTextBoxColumn";
            this.drugCodeDataGridViewTextBoxColumn.ReadOnly = true;
            this.drugCodeDataGridViewTextBoxColumn.Width = 80;
            // 
            // drugNameDataGridViewTextBoxColumn
            // 
            this.drugNameDataGridViewTextBoxColumn.DataPropertyName = "drugName";
            this.drugNameDataGridViewTextBoxColumn.HeaderText = "약품명";
            this.drugNameDataGridViewTextBoxColumn.Name = "drugNameDataGridViewTextBoxColumn";
            this.drugNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.drugNameDataGridViewTextBoxColumn.Width = 68;
            // 
            // drugTakingAmountDataGridViewTextBoxColumn
            // 
            this.drugTakingAmountDataGridViewTextBoxColumn.DataPropertyName = "drugTakingAmount";
            this.drugTakingAmountDataGridViewTextBoxColumn.HeaderText = "투약량";
            this.drugTakingAmountDataGridViewTextBoxColumn.Name = "drugTakingAmountDataGridViewTextBoxColumn";
            this.drugTakingAmountDataGridViewTextBoxColumn.ReadOnly = true;
            this.drugTakingAmountDataGridViewTextBoxColumn.Width = 68;
            // 
            // drugTakingCountAdayDataGridViewTextBoxColumn
            // 
            this.drugTakingCountAdayDataGridViewTextBoxColumn.DataPropertyName = "drugTakingCountAday";
            this.drugTakingCountAdayDataGridViewTextBoxColumn.HeaderText = "횟수";
            this.drugTakingCountAdayDataGridViewTextBoxColumn.Name = "drugTakingCountAdayDataGridViewTextBoxColumn";
            this.drugTakingCountAdayDataGridViewTextBoxColumn.ReadOnly = true;
            this.drugTakingCountAdayDataGridViewTextBoxColumn.Width = 56;
            // 
            // drugTakingDaysDataGridViewTextBoxColumn
            // 
            this.drugTakingDaysDataGridViewTextBoxColumn.DataPropertyName = "drugTakingDays";
            this.drugTakingDaysDataGridViewTextBoxColumn.HeaderText = "일수";
            this.drugTakingDaysDataGridViewTextBoxColumn.Name = "drugTakingDaysDataGridViewTextBoxColumn";
            this.drugTakingDaysDataGridViewTextBoxColumn.ReadOnly = true;
            this.drugTakingDaysDataGridViewTextBoxColumn.Width = 56;
            // 
            // alterDrugCodeDataGridViewTextBoxColumn
            // 
            this.alterDrugCodeDataGridViewTextBoxColumn.DataPropertyName = "alterDrugCode";
            this.alterDrugCodeDataGridViewTextBoxColumn.HeaderText = "alterDrugCode";
            this.alterDrugCodeDataGridViewTextBoxColumn.Name = "alterDrugCodeDataGridViewTextBoxColumn";
            this.alterDrugCodeDataGridViewTextBoxColumn.ReadOnly = true;
            this.alterDrugCodeDataGridViewTextBoxColumn.Visible = false;
            this.alterDrugCodeDataGridViewTextBoxColumn.Width = 110;
            // 
            // drugUnitPriceDataGridViewTextBoxColumn
            // 
            this.drugUnitPriceDataGridViewTextBoxColumn.DataPropertyName = "drugUnitPrice";
            this.drugUnitPriceDataGridViewTextBoxColumn.HeaderText = "drugUnitPrice";
            this.drugUnitPriceDataGridViewTextBoxColumn.Name = "drugUnitPriceDataGridViewTextBoxColumn";
            this.drugUnitPriceDataGridViewTextBoxColumn.ReadOnly = true;
            this.drugUnitPriceDataGridViewTextBoxColumn.Visible = false;
            this.drugUnitPriceDataGridViewTextBoxColumn.Width = 105;
            // 
            // reimburseFlagDataGridViewTextBoxColumn
            // 
            this.reimburseFlagDataGridViewTextBoxColumn.DataPropertyName = "reimburseFlag";
            this.reimburseFlagDataGridViewTextBoxColumn.HeaderText = "reimburseFlag";
            this.reimburseFlagDataGridViewTextBoxColumn.Name = "reimburseFlagDataGridViewTextBoxColumn";
            this.reimburseFlagDataGridViewTextBoxColumn.ReadOnly = true;
            this.reimburseFlagDataGridViewTextBoxColumn.Visible = false;
            this.reimburseFlagDataGridViewTextBoxColumn.Width = 107;
            // 
            // represcribedDrugFlagDataGridViewTextBoxColumn
            // 
            this.represcribedDrugFlagDataGridViewTextBoxColumn.DataPropertyName = "represcribedDrugFlag";
            this.represcribedDrugFlagDataGridViewTextBoxColumn.HeaderText = "represcribedDrugFlag";
            this.represcribedDrugFlagDataGridViewTextBoxColumn.Name = "represcribedDrugFlagDataGridViewTextBoxColumn";
            this.represcribedDrugFlagDataGridViewTextBoxColumn.ReadOnly = true;
            this.represcribedDrugFlagDataGridViewTextBoxColumn.Visible = false;
            this.represcribedDrugFlagDataGridViewTextBoxColumn.Width = 146;
            // 
            // newDrugFlagDataGridViewTextBoxColumn
            // 
            this.newDrugFlagDataGridViewTextBoxColumn.DataPropertyName = "newDrugFlag";
            this.newDrugFlagDataGridViewTextBoxColumn.HeaderText = "newDrugFlag";
            this.newDrugFlagDataGridViewTextBoxColumn.Name = "newDrugFlagDataGridViewTextBoxColumn";
            this.newDrugFlagDataGridViewTextBoxColumn.ReadOnly = true;
            this.newDrugFlagDataGridViewTextBoxColumn.Visible = false;
            this.newDrugFlagDataGridViewTextBoxColumn.Width = 103;
            // 
            // FrmServiceSupplyInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 702);
            this.Controls.Add(this.dgvPrescriptionDrug);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpBoxBlockServices);
            this.Controls.Add(this.grpBoxSupplyServices);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmServiceSupplyInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "서비스제공내역";
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.pnlWebBrowserContainer.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrescriptionDrug)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drugUsageInfoBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Panel pnlWebBrowserContainer;
        private System.Windows.Forms.WebBrowser webBrowserContent;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbContentDesc;
        private System.Windows.Forms.TextBox tbContentCategory;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbContentName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbCustomerName;
        private System.Windows.Forms.TextBox tbCustomerBirthday;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbGender;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox grpBoxBlockServices;
        private System.Windows.Forms.GroupBox grpBoxSupplyServices;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dgvPrescriptionDrug;
        private System.Windows.Forms.BindingSource drugUsageInfoBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn drugCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn drugNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn drugTakingAmountDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn drugTakingCountAdayDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn drugTakingDaysDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn alterDrugCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn drugUnitPriceDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn reimburseFlagDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn represcribedDrugFlagDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn newDrugFlagDataGridViewTextBoxColumn;
    }
}
