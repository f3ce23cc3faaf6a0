namespace Evdevio.View
{
    partial class UcCustomerInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlSubMenuBar = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.tbName = new System.Windows.Forms.TextBox();
            this.subMenuBtnViewContentHistory = new System.Windows.Forms.Button();
            this.btnServiceBlocking = new System.Windows.Forms.Button();
            this.dgvCustomerInfo = new System.Windows.Forms.DataGridView();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.birthdayDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.birthDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.genderDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.latestVisitDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.genderCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.limitedServiceCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.drugEnvlGuideBlockFlagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.drugPaperGuideBlockFlagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.healthContentBlockFlagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customerRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnlSubMenuBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomerInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerRecordBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSubMenuBar
            // 
            this.pnlSubMenuBar.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.pnlSubMenuBar.Controls.Add(this.label1);
            this.pnlSubMenuBar.Controls.Add(this.btnSearch);
            this.pnlSubMenuBar.Controls.Add(this.tbName);
            this.pnlSubMenuBar.Controls.Add(this.subMenuBtnViewContentHistory);
            this.pnlSubMenuBar.Controls.Add(this.btnServiceBlocking);
            this.pnlSubMenuBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSubMenuBar.Location = new System.Drawing.Point(0, 0);
            this.pnlSubMenuBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlSubMenuBar.Name = "pnlSubMenuBar";
            this.pnlSubMenuBar.Size = new System.Drawing.Size(830, 40);
            this.pnlSubMenuBar.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 15);
            this.label1.TabIndex = 8;
            this.label1.Text = "성명";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.FromArgb(238, 125, 0);
            this.btnSearch.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Location = new System.Drawing.Point(145, 6);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 30);
            this.btnSearch.TabIndex = 7;
            this.btnSearch.Text = "검색";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tbName
            // 
            this.tbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbName.Location = new System.Drawing.Point(39, 9);
            this.tbName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(100, 23);
            this.tbName.TabIndex = 4;
            this.tbName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbName_KeyDown);
            // 
            // subMenuBtnViewContentHistory
            // 
            this.subMenuBtnViewContentHistory.FlatAppearance.BorderSize = 0;
            this.subMenuBtnViewContentHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.subMenuBtnViewContentHistory.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Bold);
            this.subMenuBtnViewContentHistory.ForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            this.subMenuBtnViewContentHistory.Location = new System.Drawing.Point(375, 0);
            this.subMenuBtnViewContentHistory.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.subMenuBtnViewContentHistory.Name = "subMenuBtnViewContentHistory";
            this.subMenuBtnViewContentHistory.Size = new System.Drawing.Size(133, 40);
            this.subMenuBtnViewContentHistory.TabIndex = 3;
            this.subMenuBtnViewContentHistory.Text = "컨텐츠제공이력(F6)";
            this.subMenuBtnViewContentHistory.UseVisualStyleBackColor = true;
            this.subMenuBtnViewContentHistory.Click += new System.EventHandler(this.subMenuBtnViewContentHistory_Click);
            // 
            // btnServiceBlocking
            // 
            this.btnServiceBlocking.FlatAppearance.BorderSize = 0;
            this.btnServiceBlocking.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnServiceBlocking.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Bold);
            this.btnServiceBlocking.ForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            this.btnServiceBlocking.Location = new System.Drawing.Point(237, 0);
            this.btnServiceBlocking.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnServiceBlocking.Name = "btnServiceBlocking";
            this.btnServiceBlocking.Size = new System.Drawing.Size(133, 40);
            this.btnServiceBlocking.TabIndex = 0;
            this.btnServiceBlocking.Text = "환자서비스설정(F3)";
            this.btnServiceBlocking.UseVisualStyleBackColor = true;
            this.btnServiceBlocking.Click += new System.EventHandler(this.btnServiceBlocking_Click);
            // 
            // dgvCustomerInfo
            // 
            this.dgvCustomerInfo.AllowUserToAddRows = false;
            this.dgvCustomerInfo.AllowUserToDeleteRows = false;
            this.dgvCustomerInfo.AutoGenerateColumns = false;
            this.dgvCustomerInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvCustomerInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvCustomerInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderStyle.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            columnHeaderStyle.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            columnHeaderStyle.SelectionBackColor = System.Drawing.Color.FromArgb(218, 240, 242);
            columnHeaderStyle.SelectionForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCustomerInfo.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvCustomerInfo.ColumnHeadersHeight = 30;
            this.dgvCustomerInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvCustomerInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameDataGridViewTextBoxColumn,
            this.birthdayDataGridViewTextBoxColumn,
            this.birthDateDataGridViewTextBoxColumn,
            this.genderDataGridViewTextBoxColumn,
            this.latestVisitDateDataGridViewTextBoxColumn,
            this.genderCodeDataGridViewTextBoxColumn,
            this.limitedServiceCodeDataGridViewTextBoxColumn,
            this.drugEnvlGuideBlockFlagDataGridViewTextBoxColumn,
            this.drugPaperGuideBlockFlagDataGridViewTextBoxColumn,
            this.healthContentBlockFlagDataGridViewTextBoxColumn,
            this.memoDataGridViewTextBoxColumn});
            this.dgvCustomerInfo.DataSource = this.customerRecordBindingSource;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(218, 240, 242);
            defaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCustomerInfo.DefaultCellStyle = defaultCellStyle;
            this.dgvCustomerInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCustomerInfo.Location = new System.Drawing.Point(0, 40);
            this.dgvCustomerInfo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvCustomerInfo.MultiSelect = false;
            this.dgvCustomerInfo.Name = "dgvCustomerInfo";
            this.dgvCustomerInfo.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            rowHeaderStyle.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            rowHeaderStyle.SelectionBackColor = System.Drawing.Color.FromArgb(218, 240, 242);
            rowHeaderStyle.SelectionForeColor = System.Drawing.Color.FromArgb(15, 38, 92);
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCustomerInfo.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvCustomerInfo.RowHeadersVisible = false;
            this.dgvCustomerInfo.RowTemplate.Height = 23;
            this.dgvCustomerInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCustomerInfo.Size = new System.Drawing.Size(830, 490);
            this.dgvCustomerInfo.TabIndex = 2;
            this.dgvCustomerInfo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvCustomerInfo_KeyPress);
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "이름";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            this.nameDataGridViewTextBoxColumn.Width = 56;
            // 
            // birthdayDataGridViewTextBoxColumn
            // 
            this.birthdayDataGridViewTextBoxColumn.DataPropertyName = "Birthday";
            this.birthdayDataGridViewTextBoxColumn.HeaderText = "생년월일";
            this.birthdayDataGridViewTextBoxColumn.Name = "birthdayDataGridViewTextBoxColumn";
            this.birthdayDataGridViewTextBoxColumn.ReadOnly = true;
            this.birthdayDataGridViewTextBoxColumn.Width = 80;
            // 
            // birthDateDataGridViewTextBoxColumn
            // 
            this.birthDateDataGridViewTextBoxColumn.DataPropertyName = "BirthDate";
            this.birthDateDataGridViewTextBoxColumn.HeaderText = "BirthDate";
            this.birthDateDataGridViewTextBoxColumn.Name = "birthDateDataGridViewTextBoxColumn";
            this.birthDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.birthDateDataGridViewTextBoxColumn.Visible = false;
            this.birthDateDataGridViewTextBoxColumn.Width = 82;
            // 
            // genderDataGridViewTextBoxColumn
            // 
            this.genderDataGridViewTextBoxColumn.DataPropertyName = "Gender";
            this.genderDataGridViewTextBoxColumn.HeaderText = "성별";
            this.genderDataGridViewTextBoxColumn.Name = "genderDataGridViewTextBoxColumn";
            this.genderDataGridViewTextBoxColumn.ReadOnly = true;
            this.genderDataGridViewTextBoxColumn.Width = 56;
            // 
            // latestVisitDateDataGridViewTextBoxColumn
            // 
            this.latestVisitDateDataGridViewTextBoxColumn.DataPropertyName = "LatestVisitDate";
            this.latestVisitDateDataGridViewTextBoxColumn.HeaderText = "최근방문일";
            this.latestVisitDateDataGridViewTextBoxColumn.Name = "latestVisitDateDataGridViewTextBoxColumn";
            this.latestVisitDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.latestVisitDateDataGridViewTextBoxColumn.Width = 92;
            // 
            // genderCodeDataGridViewTextBoxColumn
            // 
            this.genderCodeDataGridViewTextBoxColumn.DataPropertyName = "GenderCode";
            this.genderCodeDataGridViewTextBoxColumn.HeaderText = "GenderCode";
            this.genderCodeDataGridViewTextBoxColumn.Name = "genderCodeDataGridViewTextBoxColumn";
            this.genderCodeDataGridViewTextBoxColumn.ReadOnly = true;
            this.genderCodeDataGridViewTextBoxColumn.Visible = false;
            this.genderCodeDataGridViewTextBoxColumn.Width = 98;
            // 
            // limitedServiceCodeDataGridViewTextBoxColumn
            // 
            this.limitedServiceCodeDataGridViewTextBoxColumn.DataPropertyName = "LimitedServiceCode";
            this.limitedServiceCodeDataGridViewTextBoxColumn.HeaderText = "LimitedServiceCode";
            this.limitedServiceCodeDataGridViewTextBoxColumn.Name = "limitedServiceCodeDataGridViewTextBoxColumn";
            this.limitedServiceCodeDataGridViewTextBoxColumn.ReadOnly = true;
            this.limitedServiceCodeDataGridViewTextBoxColumn.Visible = false;
            this.limitedServiceCodeDataGridViewTextBoxColumn.Width = 138;
            // 
            // drugEnvlGuideBlockFlagDataGridViewTextBoxColumn
            // 
            this.drugEnvlGuideBlockFlagDataGridViewTextBoxColumn.DataPropertyName = "DrugEnvlGuideBlockFlag";
            this.drugEnvlGuideBlockFlagDataGridViewTextBoxColumn.HeaderText = "약봉투제공";
            this.drugEnvlGuideBlockFlagDataGridViewTextBoxColumn.Name = "drugEnvlGuideBlockFlagDataGridViewTextBoxColumn";
            this.drugEnvlGuideBlockFlagDataGridViewTextBoxColumn.ReadOnly = true;
            this.drugEnvlGuideBlockFlagDataGridViewTextBoxColumn.Width = 92;
            // 
            // drugPaperGuideBlockFlagDataGridViewTextBoxColumn
            // 
            this.drugPaperGuideBlockFlagDataGridViewTextBoxColumn.DataPropertyName = "DrugPaperGuideBlockFlag";
            this.drugPaperGuideBlockFlagDataGridViewTextBoxColumn.HeaderText = "종이복약제공";
            this.drugPaperGuideBlockFlagDataGridViewTextBoxColumn.Name = "drugPaperGuideBlockFlagDataGridViewTextBoxColumn";
            this.drugPaperGuideBlockFlagDataGridViewTextBoxColumn.ReadOnly = true;
            this.drugPaperGuideBlockFlagDataGridViewTextBoxColumn.Width = 104;
            // 
            // healthContentBlockFlagDataGridViewTextBoxColumn
            // 
            this.healthContentBlockFlagDataGridViewTextBoxColumn.DataPropertyName = "HealthContentBlockFlag";
            this.healthContentBlockFlagDataGridViewTextBoxColumn.HeaderText = "헬스네비제공";
            this.healthContentBlockFlagDataGridViewTextBoxColumn.Name = "healthContentBlockFlagDataGridViewTextBoxColumn";
            this.healthContentBlockFlagDataGridViewTextBoxColumn.ReadOnly = true;
            this.healthContentBlockFlagDataGridViewTextBoxColumn.Width = 104;
            // 
            // memoDataGridViewTextBoxColumn
            // 
            this.memoDataGridViewTextBoxColumn.DataPropertyName = "Memo";
            this.memoDataGridViewTextBoxColumn.HeaderText = "메모";
            this.memoDataGridViewTextBoxColumn.Name = "memoDataGridViewTextBoxColumn";
            this.memoDataGridViewTextBoxColumn.ReadOnly = true;
            this.memoDataGridViewTextBoxColumn.Width = 56;
            // 
            // customerRecordBindingSource
            // 
            this.customerRecordBindingSource.DataSource = typeof(Evdevio.Record.CustomerRecord);
            // 
            // UcCustomerInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvCustomerInfo);
            this.Controls.Add(this.pnlSubMenuBar);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UcCustomerInfo";
            this.Size = new System.Drawing.Size(830, 530);
            this.pnlSubMenuBar.ResumeLayout(false);
            this.pnlSubMenuBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomerInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerRecordBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlSubMenuBar;
        private System.Windows.Forms.Button subMenuBtnViewContentHistory;
        private System.Windows.Forms.Button btnServiceBlocking;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.DataGridView dgvCustomerInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn birthdayDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn birthDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn genderDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn latestVisitDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn genderCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn limitedServiceCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn drugEnvlGuideBlockFlagDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn drugPaperGuideBlockFlagDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn healthContentBlockFlagDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn memoDataGridViewTextBoxColumn;
        private System.Windows.Forms.BindingSource customerRecordBindingSource;
    }
}
