namespace Evdevio.Wizard
{
    partial class UcWizardPrint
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
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rbtnMultiPageDts = new System.Windows.Forms.RadioButton();
            this.rbtnSinglePageDts = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rbtnEnvelop = new System.Windows.Forms.RadioButton();
            this.rbtnPaper = new System.Windows.Forms.RadioButton();
            this.cmbPrinterSetting = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbEnvlPrinterSetting = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grpPelmerel = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblDtsPrinterNoty = new System.Windows.Forms.Label();
            this.rtbWizardGuide = new System.Windows.Forms.RichTextBox();
            this.rbtnDtsPriorPrint = new System.Windows.Forms.RadioButton();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.grpPelmerel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rbtnDtsPriorPrint);
            this.groupBox6.Controls.Add(this.rbtnMultiPageDts);
            this.groupBox6.Controls.Add(this.rbtnSinglePageDts);
            this.groupBox6.Location = new System.Drawing.Point(13, 72);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.groupBox6.Size = new System.Drawing.Size(543, 84);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "복약 약물이 많은 경우";
            // 
            // rbtnMultiPageDts
            // 
            this.rbtnMultiPageDts.AutoSize = true;
            this.rbtnMultiPageDts.Location = new System.Drawing.Point(15, 19);
            this.rbtnMultiPageDts.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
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
            this.rbtnSinglePageDts.Location = new System.Drawing.Point(15, 59);
            this.rbtnSinglePageDts.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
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
            this.groupBox5.Location = new System.Drawing.Point(292, 14);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.groupBox5.Size = new System.Drawing.Size(264, 56);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "용지 형식";
            // 
            // rbtnEnvelop
            // 
            this.rbtnEnvelop.AutoSize = true;
            this.rbtnEnvelop.BackColor = System.Drawing.Color.Transparent;
            this.rbtnEnvelop.Location = new System.Drawing.Point(152, 21);
            this.rbtnEnvelop.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.rbtnEnvelop.Name = "rbtnEnvelop";
            this.rbtnEnvelop.Size = new System.Drawing.Size(113, 19);
            this.rbtnEnvelop.TabIndex = 1;
            this.rbtnEnvelop.TabStop = true;
            this.rbtnEnvelop.Text = "특별봉투(A4,B5)";
            this.rbtnEnvelop.UseVisualStyleBackColor = false;
            // 
            // rbtnPaper
            // 
            this.rbtnPaper.AutoSize = true;
            this.rbtnPaper.Location = new System.Drawing.Point(6, 21);
            this.rbtnPaper.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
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
            this.cmbPrinterSetting.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbPrinterSetting.FormattingEnabled = true;
            this.cmbPrinterSetting.Location = new System.Drawing.Point(5, 39);
            this.cmbPrinterSetting.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.cmbPrinterSetting.Name = "cmbPrinterSetting";
            this.cmbPrinterSetting.Size = new System.Drawing.Size(266, 23);
            this.cmbPrinterSetting.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 19);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(71, 15);
            this.label18.TabIndex = 0;
            this.label18.Text = "프린터 설정";
            // 
            // cmbEnvlPrinterSetting
            // 
            this.cmbEnvlPrinterSetting.BackColor = System.Drawing.Color.Beige;
            this.cmbEnvlPrinterSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbEnvlPrinterSetting.FormattingEnabled = true;
            this.cmbEnvlPrinterSetting.Location = new System.Drawing.Point(4, 39);
            this.cmbEnvlPrinterSetting.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.cmbEnvlPrinterSetting.Name = "cmbEnvlPrinterSetting";
            this.cmbEnvlPrinterSetting.Size = new System.Drawing.Size(266, 23);
            this.cmbEnvlPrinterSetting.TabIndex = 48;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 15);
            this.label1.TabIndex = 49;
            this.label1.Text = "프린터 설정";
            // 
            // grpPelmerel
            // 
            this.grpPelmerel.Controls.Add(this.groupBox6);
            this.grpPelmerel.Controls.Add(this.groupBox5);
            this.grpPelmerel.Controls.Add(this.cmbPrinterSetting);
            this.grpPelmerel.Controls.Add(this.label18);
            this.grpPelmerel.ForeColor = System.Drawing.Color.FromArgb(0, 7, 81);
            this.grpPelmerel.Location = new System.Drawing.Point(9, 82);
            this.grpPelmerel.Name = "grpPelmerel";
            this.grpPelmerel.Size = new System.Drawing.Size(562, 162);
            this.grpPelmerel.TabIndex = 50;
            this.grpPelmerel.TabStop = false;
            this.grpPelmerel.Text = "헬스네비";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblDtsPrinterNoty);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbEnvlPrinterSetting);
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(0, 7, 81);
            this.groupBox1.Location = new System.Drawing.Point(9, 250);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(562, 67);
            this.groupBox1.TabIndex = 51;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "약봉투(A5)";
            // 
            // lblDtsPrinterNoty
            // 
            this.lblDtsPrinterNoty.ForeColor = System.Drawing.Color.FromArgb(230, 0, 18);
            this.lblDtsPrinterNoty.Location = new System.Drawing.Point(292, 28);
            this.lblDtsPrinterNoty.Name = "lblDtsPrinterNoty";
            this.lblDtsPrinterNoty.Size = new System.Drawing.Size(263, 31);
            this.lblDtsPrinterNoty.TabIndex = 52;
            this.lblDtsPrinterNoty.Text = "* 약국 프로그램 약봉투 프린터 설정은 개별 약국 프로그램에서 설정해야 합니다";
            // 
            // rtbWizardGuide
            // 
            this.rtbWizardGuide.BackColor = System.Drawing.Color.FromArgb(251, 250, 250);
            this.rtbWizardGuide.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbWizardGuide.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.rtbWizardGuide.ForeColor = System.Drawing.Color.FromArgb(0, 8, 71);
            this.rtbWizardGuide.Location = new System.Drawing.Point(5, 5);
            this.rtbWizardGuide.Name = "rtbWizardGuide";
            this.rtbWizardGuide.ReadOnly = true;
            this.rtbWizardGuide.Size = new System.Drawing.Size(566, 71);
            this.rtbWizardGuide.TabIndex = 52;
            this.rtbWizardGuide.Text = "";
            // 
            // rbtnDtsPriorPrint
            // 
            this.rbtnDtsPriorPrint.AutoSize = true;
            this.rbtnDtsPriorPrint.Location = new System.Drawing.Point(15, 39);
            this.rbtnDtsPriorPrint.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.rbtnDtsPriorPrint.Name = "rbtnDtsPriorPrint";
            this.rbtnDtsPriorPrint.Size = new System.Drawing.Size(253, 19);
            this.rbtnDtsPriorPrint.TabIndex = 2;
            this.rbtnDtsPriorPrint.TabStop = true;
            this.rbtnDtsPriorPrint.Text = "약물 우선 인쇄 (컨텐츠 미출력 될 수 있음)";
            this.rbtnDtsPriorPrint.UseVisualStyleBackColor = true;
            // 
            // UcWizardPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rtbWizardGuide);
            this.Controls.Add(this.grpPelmerel);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.Name = "UcWizardPrint";
            this.Enter += new System.EventHandler(this.UcWizardPrint_Enter);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.grpPelmerel.ResumeLayout(false);
            this.grpPelmerel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rbtnMultiPageDts;
        private System.Windows.Forms.RadioButton rbtnSinglePageDts;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton rbtnEnvelop;
        private System.Windows.Forms.RadioButton rbtnPaper;
        private System.Windows.Forms.ComboBox cmbPrinterSetting;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cmbEnvlPrinterSetting;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpPelmerel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblDtsPrinterNoty;
        private System.Windows.Forms.RichTextBox rtbWizardGuide;
        private System.Windows.Forms.RadioButton rbtnDtsPriorPrint;
    }
}
