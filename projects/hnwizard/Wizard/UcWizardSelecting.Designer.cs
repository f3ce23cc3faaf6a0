namespace Evdevio.Wizard
{
    partial class UcWizardSelecting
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
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.rbtnB5Paper = new System.Windows.Forms.RadioButton();
            this.rbtnA4Paper = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbHnsPrint = new System.Windows.Forms.CheckBox();
            this.cbDtsPrint = new System.Windows.Forms.CheckBox();
            this.gbDrugEnv = new System.Windows.Forms.GroupBox();
            this.cbDtsEnvl = new System.Windows.Forms.CheckBox();
            this.rtbWizardGuide = new System.Windows.Forms.RichTextBox();
            this.groupBox8.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbDrugEnv.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.rbtnB5Paper);
            this.groupBox8.Controls.Add(this.rbtnA4Paper);
            this.groupBox8.ForeColor = System.Drawing.Color.FromArgb(0, 8, 71);
            this.groupBox8.Location = new System.Drawing.Point(11, 90);
            this.groupBox8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox8.Size = new System.Drawing.Size(329, 57);
            this.groupBox8.TabIndex = 4;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "헬스네비 서비스 용지";
            // 
            // rbtnB5Paper
            // 
            this.rbtnB5Paper.AutoSize = true;
            this.rbtnB5Paper.Location = new System.Drawing.Point(187, 25);
            this.rbtnB5Paper.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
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
            this.rbtnA4Paper.Location = new System.Drawing.Point(6, 25);
            this.rbtnA4Paper.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtnA4Paper.Name = "rbtnA4Paper";
            this.rbtnA4Paper.Size = new System.Drawing.Size(130, 19);
            this.rbtnA4Paper.TabIndex = 0;
            this.rbtnA4Paper.TabStop = true;
            this.rbtnA4Paper.Text = "A4용지(210 × 297)";
            this.rbtnA4Paper.UseVisualStyleBackColor = true;
            this.rbtnA4Paper.CheckedChanged += new System.EventHandler(this.radioButtonPaperSize_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbHnsPrint);
            this.groupBox3.Controls.Add(this.cbDtsPrint);
            this.groupBox3.ForeColor = System.Drawing.Color.FromArgb(0, 8, 71);
            this.groupBox3.Location = new System.Drawing.Point(11, 158);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.groupBox3.Size = new System.Drawing.Size(329, 127);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "사용서비스 선택";
            // 
            // cbHnsPrint
            // 
            this.cbHnsPrint.AutoSize = true;
            this.cbHnsPrint.Image = Evdevio.Properties.Resources.hns_a4;
            this.cbHnsPrint.Location = new System.Drawing.Point(210, 23);
            this.cbHnsPrint.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.cbHnsPrint.Name = "cbHnsPrint";
            this.cbHnsPrint.Size = new System.Drawing.Size(95, 98);
            this.cbHnsPrint.TabIndex = 35;
            this.cbHnsPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cbHnsPrint.UseVisualStyleBackColor = true;
            // 
            // cbDtsPrint
            // 
            this.cbDtsPrint.AutoSize = true;
            this.cbDtsPrint.Image = Evdevio.Properties.Resources.dts_a4;
            this.cbDtsPrint.Location = new System.Drawing.Point(21, 23);
            this.cbDtsPrint.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.cbDtsPrint.Name = "cbDtsPrint";
            this.cbDtsPrint.Size = new System.Drawing.Size(95, 98);
            this.cbDtsPrint.TabIndex = 34;
            this.cbDtsPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cbDtsPrint.UseVisualStyleBackColor = true;
            // 
            // gbDrugEnv
            // 
            this.gbDrugEnv.Controls.Add(this.cbDtsEnvl);
            this.gbDrugEnv.ForeColor = System.Drawing.Color.FromArgb(0, 8, 71);
            this.gbDrugEnv.Location = new System.Drawing.Point(396, 95);
            this.gbDrugEnv.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbDrugEnv.Name = "gbDrugEnv";
            this.gbDrugEnv.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbDrugEnv.Size = new System.Drawing.Size(166, 154);
            this.gbDrugEnv.TabIndex = 45;
            this.gbDrugEnv.TabStop = false;
            this.gbDrugEnv.Text = "약봉투(A5) 복약 사용";
            // 
            // cbDtsEnvl
            // 
            this.cbDtsEnvl.AutoSize = true;
            this.cbDtsEnvl.Image = Evdevio.Properties.Resources.dts_envl;
            this.cbDtsEnvl.Location = new System.Drawing.Point(35, 31);
            this.cbDtsEnvl.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.cbDtsEnvl.Name = "cbDtsEnvl";
            this.cbDtsEnvl.Size = new System.Drawing.Size(95, 98);
            this.cbDtsEnvl.TabIndex = 33;
            this.cbDtsEnvl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cbDtsEnvl.UseVisualStyleBackColor = true;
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
            this.rtbWizardGuide.Size = new System.Drawing.Size(566, 53);
            this.rtbWizardGuide.TabIndex = 46;
            this.rtbWizardGuide.Text = "";
            // 
            // UcWizardSelecting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rtbWizardGuide);
            this.Controls.Add(this.gbDrugEnv);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox8);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.Name = "UcWizardSelecting";
            this.Enter += new System.EventHandler(this.UcWizardSelecting_Enter);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbDrugEnv.ResumeLayout(false);
            this.gbDrugEnv.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton rbtnB5Paper;
        private System.Windows.Forms.RadioButton rbtnA4Paper;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox cbHnsPrint;
        private System.Windows.Forms.CheckBox cbDtsPrint;
        private System.Windows.Forms.GroupBox gbDrugEnv;
        private System.Windows.Forms.CheckBox cbDtsEnvl;
        private System.Windows.Forms.RichTextBox rtbWizardGuide;
    }
}
