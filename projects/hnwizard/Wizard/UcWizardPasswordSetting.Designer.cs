namespace Evdevio.Wizard
{
    partial class UcWizardPasswordSetting
    {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnPasswordUpdate;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lbLoginPwd;
        private System.Windows.Forms.TextBox tbPasswordConfirm;
        private System.Windows.Forms.Label lbLoginPwdConfirm;
        private System.Windows.Forms.Label lbValidPasswordConfirm;
        private System.Windows.Forms.Label lbValidPassword;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RichTextBox rtbWizardGuide;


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


        #region Windows Form Designer generated code

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPasswordUpdate = new System.Windows.Forms.Button();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lbLoginPwd = new System.Windows.Forms.Label();
            this.tbPasswordConfirm = new System.Windows.Forms.TextBox();
            this.lbLoginPwdConfirm = new System.Windows.Forms.Label();
            this.lbValidPasswordConfirm = new System.Windows.Forms.Label();
            this.lbValidPassword = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rtbWizardGuide = new System.Windows.Forms.RichTextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPasswordUpdate
            // 
            this.btnPasswordUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(131)))), ((int)(((byte)(0)))));
            this.btnPasswordUpdate.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnPasswordUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPasswordUpdate.Font = new System.Drawing.Font("Malgun Gothic", 9.25F, System.Drawing.FontStyle.Bold);
            this.btnPasswordUpdate.ForeColor = System.Drawing.Color.White;
            this.btnPasswordUpdate.Location = new System.Drawing.Point(212, 180);
            this.btnPasswordUpdate.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnPasswordUpdate.Name = "btnPasswordUpdate";
            this.btnPasswordUpdate.Size = new System.Drawing.Size(140, 35);
            this.btnPasswordUpdate.TabIndex = 16;
            this.btnPasswordUpdate.Text = "암호설정";
            this.btnPasswordUpdate.UseVisualStyleBackColor = false;
            this.btnPasswordUpdate.Click += new System.EventHandler(btnSubscriptionRequest_Click);
            // 
            // tbPassword
            // 
            this.tbPassword.BackColor = System.Drawing.Color.Beige;
            this.tbPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.tbPassword.Location = new System.Drawing.Point(200, 27);
            this.tbPassword.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(150, 23);
            this.tbPassword.TabIndex = 6;
            this.tbPassword.TextChanged += new System.EventHandler(tbPassword_TextChanged);
            // 
            // lbLoginPwd
            // 
            this.lbLoginPwd.AutoSize = true;
            this.lbLoginPwd.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.lbLoginPwd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(8)))), ((int)(((byte)(71)))));
            this.lbLoginPwd.Location = new System.Drawing.Point(46, 31);
            this.lbLoginPwd.Name = "lbLoginPwd";
            this.lbLoginPwd.Size = new System.Drawing.Size(147, 15);
            this.lbLoginPwd.TabIndex = 18;
            this.lbLoginPwd.Text = "헬스네비서비스 사용 암호";
            // 
            // tbPasswordConfirm
            // 
            this.tbPasswordConfirm.BackColor = System.Drawing.Color.Beige;
            this.tbPasswordConfirm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPasswordConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.tbPasswordConfirm.Location = new System.Drawing.Point(200, 55);
            this.tbPasswordConfirm.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.tbPasswordConfirm.Name = "tbPasswordConfirm";
            this.tbPasswordConfirm.PasswordChar = '*';
            this.tbPasswordConfirm.Size = new System.Drawing.Size(150, 23);
            this.tbPasswordConfirm.TabIndex = 7;
            this.tbPasswordConfirm.TextChanged += new System.EventHandler(tbPasswordConfirm_TextChanged);
            // 
            // lbLoginPwdConfirm
            // 
            this.lbLoginPwdConfirm.AutoSize = true;
            this.lbLoginPwdConfirm.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.lbLoginPwdConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(8)))), ((int)(((byte)(71)))));
            this.lbLoginPwdConfirm.Location = new System.Drawing.Point(18, 59);
            this.lbLoginPwdConfirm.Name = "lbLoginPwdConfirm";
            this.lbLoginPwdConfirm.Size = new System.Drawing.Size(175, 15);
            this.lbLoginPwdConfirm.TabIndex = 20;
            this.lbLoginPwdConfirm.Text = "헬스네비서비스 사용 암호 확인";
            // 
            // lbValidPasswordConfirm
            // 
            this.lbValidPasswordConfirm.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbValidPasswordConfirm.Location = new System.Drawing.Point(357, 59);
            this.lbValidPasswordConfirm.Name = "lbValidPasswordConfirm";
            this.lbValidPasswordConfirm.Size = new System.Drawing.Size(15, 15);
            this.lbValidPasswordConfirm.TabIndex = 23;
            // 
            // lbValidPassword
            // 
            this.lbValidPassword.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbValidPassword.Location = new System.Drawing.Point(357, 31);
            this.lbValidPassword.Name = "lbValidPassword";
            this.lbValidPassword.Size = new System.Drawing.Size(15, 15);
            this.lbValidPassword.TabIndex = 22;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.tbPassword);
            this.groupBox1.Controls.Add(this.lbValidPasswordConfirm);
            this.groupBox1.Controls.Add(this.lbLoginPwdConfirm);
            this.groupBox1.Controls.Add(this.lbLoginPwd);
            this.groupBox1.Controls.Add(this.tbPasswordConfirm);
            this.groupBox1.Controls.Add(this.lbValidPassword);
            this.groupBox1.Location = new System.Drawing.Point(88, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(385, 100);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            // 
            // rtbWizardGuide
            // 
            this.rtbWizardGuide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.rtbWizardGuide.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbWizardGuide.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.rtbWizardGuide.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(8)))), ((int)(((byte)(71)))));
            this.rtbWizardGuide.Location = new System.Drawing.Point(5, 5);
            this.rtbWizardGuide.Name = "rtbWizardGuide";
            this.rtbWizardGuide.ReadOnly = true;
            this.rtbWizardGuide.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbWizardGuide.Size = new System.Drawing.Size(566, 50);
            this.rtbWizardGuide.TabIndex = 53;
            this.rtbWizardGuide.TabStop = false;
            this.rtbWizardGuide.Text = "헬스네비 서비스의 안전한 사용을 위해 암호 설정이 필요합니다.\n특수문자가 1개 포함된 8자리 이상의 암" +
                "호를 입력하세요.";
            // 
            // UcWizardPasswordSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rtbWizardGuide);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnPasswordUpdate);
            this.Name = "UcWizardPasswordSetting";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
