namespace Evdevio.Wizard
{
    partial class UcWizardSvcInfo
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
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.rtbWizardGuide = new System.Windows.Forms.RichTextBox();
            this.lbServiceSequence = new System.Windows.Forms.Label();
            this.lbApplyDate = new System.Windows.Forms.Label();
            this.lbProductName = new System.Windows.Forms.Label();
            this.rtbProductDesc = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(0, 8, 71);
            this.label3.Location = new System.Drawing.Point(8, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 15);
            this.label3.TabIndex = 14;
            this.label3.Text = "서비스일련번호";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.FromArgb(0, 8, 71);
            this.label6.Location = new System.Drawing.Point(21, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 15);
            this.label6.TabIndex = 20;
            this.label6.Text = "가입상품설명";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(0, 8, 71);
            this.label5.Location = new System.Drawing.Point(242, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 15);
            this.label5.TabIndex = 18;
            this.label5.Text = "가입일자";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(0, 8, 71);
            this.label4.Location = new System.Drawing.Point(31, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 15);
            this.label4.TabIndex = 16;
            this.label4.Text = "가입상품명";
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
            this.rtbWizardGuide.TabIndex = 24;
            this.rtbWizardGuide.Text = "헬스네비 서비스 등록 정보와 제공 서비스는 다음과 같습니다.";
            // 
            // lbServiceSequence
            // 
            this.lbServiceSequence.ForeColor = System.Drawing.Color.FromArgb(230, 0, 18);
            this.lbServiceSequence.Location = new System.Drawing.Point(108, 61);
            this.lbServiceSequence.Name = "lbServiceSequence";
            this.lbServiceSequence.Size = new System.Drawing.Size(131, 19);
            this.lbServiceSequence.TabIndex = 25;
            // 
            // lbApplyDate
            // 
            this.lbApplyDate.ForeColor = System.Drawing.Color.FromArgb(230, 0, 18);
            this.lbApplyDate.Location = new System.Drawing.Point(303, 65);
            this.lbApplyDate.Name = "lbApplyDate";
            this.lbApplyDate.Size = new System.Drawing.Size(131, 19);
            this.lbApplyDate.TabIndex = 26;
            // 
            // lbProductName
            // 
            this.lbProductName.ForeColor = System.Drawing.Color.FromArgb(230, 0, 18);
            this.lbProductName.Location = new System.Drawing.Point(108, 91);
            this.lbProductName.Name = "lbProductName";
            this.lbProductName.Size = new System.Drawing.Size(458, 19);
            this.lbProductName.TabIndex = 27;
            // 
            // rtbProductDesc
            // 
            this.rtbProductDesc.BackColor = System.Drawing.Color.FromArgb(251, 250, 250);
            this.rtbProductDesc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbProductDesc.ForeColor = System.Drawing.Color.FromArgb(230, 0, 18);
            this.rtbProductDesc.Location = new System.Drawing.Point(108, 119);
            this.rtbProductDesc.Name = "rtbProductDesc";
            this.rtbProductDesc.ReadOnly = true;
            this.rtbProductDesc.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtbProductDesc.Size = new System.Drawing.Size(458, 105);
            this.rtbProductDesc.TabIndex = 28;
            this.rtbProductDesc.Text = "";
            // 
            // UcWizardSvcInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rtbProductDesc);
            this.Controls.Add(this.lbProductName);
            this.Controls.Add(this.lbApplyDate);
            this.Controls.Add(this.lbServiceSequence);
            this.Controls.Add(this.rtbWizardGuide);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.Name = "UcWizardSvcInfo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RichTextBox rtbWizardGuide;
        private System.Windows.Forms.Label lbServiceSequence;
        private System.Windows.Forms.Label lbApplyDate;
        private System.Windows.Forms.Label lbProductName;
        private System.Windows.Forms.RichTextBox rtbProductDesc;
    }
}
