namespace Evdevio.Wizard {
    partial class UcWizardEnvlForm {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.lvEnvlFromImgView = new System.Windows.Forms.ListView();
            this.ilEnvlFormImgList = new System.Windows.Forms.ImageList(this.components);
            this.btnSelectForm = new System.Windows.Forms.Button();
            this.lbInform = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rtbWizardGuide = new System.Windows.Forms.RichTextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvEnvlFromImgView
            // 
            this.lvEnvlFromImgView.BackColor = System.Drawing.Color.Beige;
            this.lvEnvlFromImgView.LargeImageList = this.ilEnvlFormImgList;
            this.lvEnvlFromImgView.Location = new System.Drawing.Point(9, 17);
            this.lvEnvlFromImgView.MultiSelect = false;
            this.lvEnvlFromImgView.Name = "lvEnvlFromImgView";
            this.lvEnvlFromImgView.Size = new System.Drawing.Size(370, 241);
            this.lvEnvlFromImgView.TabIndex = 19;
            this.lvEnvlFromImgView.UseCompatibleStateImageBehavior = false;
            this.lvEnvlFromImgView.SelectedIndexChanged += new System.EventHandler(this.lvEnvlFromImgView_SelectedIndexChanged);
            // 
            // ilEnvlFormImgList
            // 
            this.ilEnvlFormImgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilEnvlFormImgList.ImageSize = new System.Drawing.Size(256, 200);
            this.ilEnvlFormImgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnSelectForm
            // 
            this.btnSelectForm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(131)))), ((int)(((byte)(0)))));
            this.btnSelectForm.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.btnSelectForm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectForm.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSelectForm.ForeColor = System.Drawing.Color.White;
            this.btnSelectForm.Location = new System.Drawing.Point(444, 277);
            this.btnSelectForm.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnSelectForm.Name = "btnSelectForm";
            this.btnSelectForm.Size = new System.Drawing.Size(97, 30);
            this.btnSelectForm.TabIndex = 20;
            this.btnSelectForm.Text = "양식선택";
            this.btnSelectForm.UseVisualStyleBackColor = false;
            this.btnSelectForm.Click += new System.EventHandler(this.btnSelectForm_Click);
            // 
            // lbInform
            // 
            this.lbInform.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbInform.ForeColor = System.Drawing.Color.OrangeRed;
            this.lbInform.Location = new System.Drawing.Point(409, 65);
            this.lbInform.Name = "lbInform";
            this.lbInform.Size = new System.Drawing.Size(143, 179);
            this.lbInform.TabIndex = 21;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvEnvlFromImgView);
            this.groupBox1.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(8)))), ((int)(((byte)(71)))));
            this.groupBox1.Location = new System.Drawing.Point(14, 52);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(387, 265);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "약봉투(A5)양식";
            // 
            // rtbWizardGuide
            // 
            this.rtbWizardGuide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.rtbWizardGuide.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbWizardGuide.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.rtbWizardGuide.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(8)))), ((int)(((byte)(71)))));
            this.rtbWizardGuide.Location = new System.Drawing.Point(4, 4);
            this.rtbWizardGuide.Name = "rtbWizardGuide";
            this.rtbWizardGuide.ReadOnly = true;
            this.rtbWizardGuide.Size = new System.Drawing.Size(566, 50);
            this.rtbWizardGuide.TabIndex = 58;
            this.rtbWizardGuide.Text = "사용할 약봉투(A5) 양식을 선택하세요.";
            // 
            // UcWizardEnvlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rtbWizardGuide);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbInform);
            this.Controls.Add(this.btnSelectForm);
            this.Name = "UcWizardEnvlForm";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView lvEnvlFromImgView;
        private System.Windows.Forms.ImageList ilEnvlFormImgList;
        private System.Windows.Forms.Button btnSelectForm;
        private System.Windows.Forms.Label lbInform;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RichTextBox rtbWizardGuide;
    }
}
