namespace Evdevio.Ui
{
    partial class ClinicConfirmForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClinicConfirmForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.rtb_Inform = new System.Windows.Forms.RichTextBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.lblWarning = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGridView_DoctorGroup = new System.Windows.Forms.DataGridView();
            this.pharmGroupSeqDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pharmGroupNameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clinicSeqDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clinicNameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pharmGroupItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBox_Clinic = new System.Windows.Forms.ListBox();
            this.clinicItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.richTextBox_Explain = new System.Windows.Forms.RichTextBox();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_DoctorGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pharmGroupItemBindingSource)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clinicItemBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // rtb_Inform
            // 
            this.rtb_Inform.BackColor = System.Drawing.SystemColors.Window;
            this.rtb_Inform.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtb_Inform, "rtb_Inform");
            this.rtb_Inform.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.rtb_Inform.Name = "rtb_Inform";
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(125)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.btnConfirm, "btnConfirm");
            this.btnConfirm.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // lblWarning
            // 
            resources.ApplyResources(this.lblWarning, "lblWarning");
            this.lblWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblWarning.Name = "lblWarning";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dataGridView_DoctorGroup);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // dataGridView_DoctorGroup
            // 
            this.dataGridView_DoctorGroup.AutoGenerateColumns = false;
            this.dataGridView_DoctorGroup.BackgroundColor = System.Drawing.Color.Snow;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Gulim", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_DoctorGroup.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_DoctorGroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_DoctorGroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pharmGroupSeqDataGridViewTextBoxColumn,
            this.pharmGroupNameDataGridViewTextBoxColumn1,
            this.clinicSeqDataGridViewTextBoxColumn,
            this.clinicNameDataGridViewTextBoxColumn1});
            this.dataGridView_DoctorGroup.DataSource = this.pharmGroupItemBindingSource;
            resources.ApplyResources(this.dataGridView_DoctorGroup, "dataGridView_DoctorGroup");
            this.dataGridView_DoctorGroup.MultiSelect = false;
            this.dataGridView_DoctorGroup.Name = "dataGridView_DoctorGroup";
            this.dataGridView_DoctorGroup.RowHeadersVisible = false;
            this.dataGridView_DoctorGroup.RowTemplate.Height = 23;
            this.dataGridView_DoctorGroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_DoctorGroup.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_DoctorGroup_CellContentClick);
            this.dataGridView_DoctorGroup.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_DoctorGroup_CellContentClick);
            this.dataGridView_DoctorGroup.SelectionChanged += new System.EventHandler(this.DataGridView_DoctorGroup_SelectionChanged);
            // 
            // pharmGroupSeqDataGridViewTextBoxColumn
            // 
            this.pharmGroupSeqDataGridViewTextBoxColumn.DataPropertyName = "pharmGroupSeq";
            resources.ApplyResources(this.pharmGroupSeqDataGridViewTextBoxColumn, "pharmGroupSeqDataGridViewTextBoxColumn");
            this.pharmGroupSeqDataGridViewTextBoxColumn.Name = "pharmGroupSeqDataGridViewTextBoxColumn";
            // 
            // pharmGroupNameDataGridViewTextBoxColumn1
            // 
            this.pharmGroupNameDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.pharmGroupNameDataGridViewTextBoxColumn1.DataPropertyName = "pharmGroupName";
            resources.ApplyResources(this.pharmGroupNameDataGridViewTextBoxColumn1, "pharmGroupNameDataGridViewTextBoxColumn1");
            this.pharmGroupNameDataGridViewTextBoxColumn1.Name = "pharmGroupNameDataGridViewTextBoxColumn1";
            // 
            // clinicSeqDataGridViewTextBoxColumn
            // 
            this.clinicSeqDataGridViewTextBoxColumn.DataPropertyName = "clinicSeq";
            resources.ApplyResources(this.clinicSeqDataGridViewTextBoxColumn, "clinicSeqDataGridViewTextBoxColumn");
            this.clinicSeqDataGridViewTextBoxColumn.Name = "clinicSeqDataGridViewTextBoxColumn";
            // 
            // clinicNameDataGridViewTextBoxColumn1
            // 
            this.clinicNameDataGridViewTextBoxColumn1.DataPropertyName = "clinicName";
            resources.ApplyResources(this.clinicNameDataGridViewTextBoxColumn1, "clinicNameDataGridViewTextBoxColumn1");
            this.clinicNameDataGridViewTextBoxColumn1.Name = "clinicNameDataGridViewTextBoxColumn1";
            // 
            // pharmGroupItemBindingSource
            // 
            this.pharmGroupItemBindingSource.DataSource = typeof(Evdevio.Message.Service.PharmGroupItem);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBox_Clinic);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // listBox_Clinic
            // 
            this.listBox_Clinic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBox_Clinic.DataSource = this.clinicItemBindingSource;
            this.listBox_Clinic.DisplayMember = "clinicName";
            this.listBox_Clinic.FormattingEnabled = true;
            resources.ApplyResources(this.listBox_Clinic, "listBox_Clinic");
            this.listBox_Clinic.Name = "listBox_Clinic";
            this.listBox_Clinic.SelectedIndexChanged += new System.EventHandler(this.listBox_Clinic_SelectedIndexChanged);
            // 
            // clinicItemBindingSource
            // 
            this.clinicItemBindingSource.DataSource = typeof(Evdevio.Message.Service.ClinicItem);
            // 
            // richTextBox_Explain
            // 
            this.richTextBox_Explain.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox_Explain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.richTextBox_Explain, "richTextBox_Explain");
            this.richTextBox_Explain.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.richTextBox_Explain.Name = "richTextBox_Explain";
            // 
            // ClinicConfirmForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.richTextBox_Explain);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.rtb_Inform);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClinicConfirmForm";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ClinicConfirmForm_FormClosed);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_DoctorGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pharmGroupItemBindingSource)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.clinicItemBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox rtb_Inform;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RichTextBox richTextBox_Explain;
        private System.Windows.Forms.ListBox listBox_Clinic;
        private System.Windows.Forms.DataGridView dataGridView_DoctorGroup;
        private System.Windows.Forms.BindingSource clinicItemBindingSource;
        private System.Windows.Forms.BindingSource pharmGroupItemBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn pharmGroupSeqDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pharmGroupNameDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clinicSeqDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn clinicNameDataGridViewTextBoxColumn1;
    }
}
