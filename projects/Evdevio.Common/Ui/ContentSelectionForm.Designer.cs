namespace Evdevio.Ui {
	partial class ContentSelectionForm {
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

		#region Windows Form 디자이너에서 생성한 코드

		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentSelectionForm));
			this.rtb_Inform = new System.Windows.Forms.RichTextBox();
			this.btnConfirm = new System.Windows.Forms.Button();
			this.lblNoti = new System.Windows.Forms.Label();
			this.dataGridView_Contents = new System.Windows.Forms.DataGridView();
			this.contentMngtSeqDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contentIssueNoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contentTitleDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.diseaseNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contentDescDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contentImageUrlDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contentItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Contents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contentItemBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// rtb_Inform
			// 
			this.rtb_Inform.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtb_Inform.Font = new System.Drawing.Font("Gulim", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.rtb_Inform.ForeColor = System.Drawing.Color.DarkSlateGray;
			this.rtb_Inform.Location = new System.Drawing.Point(1, 0);
			this.rtb_Inform.Name = "rtb_Inform";
			this.rtb_Inform.Size = new System.Drawing.Size(377, 43);
			this.rtb_Inform.TabIndex = 1;
			this.rtb_Inform.Text = "";
			this.rtb_Inform.WordWrap = false;
			// 
			// btnConfirm
			// 
			this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(125)))), ((int)(((byte)(0)))));
			this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConfirm.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.btnConfirm.ForeColor = System.Drawing.Color.White;
			this.btnConfirm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnConfirm.Location = new System.Drawing.Point(261, 256);
			this.btnConfirm.Name = "btnConfirm";
			this.btnConfirm.Size = new System.Drawing.Size(75, 33);
			this.btnConfirm.TabIndex = 3;
			this.btnConfirm.Text = "확인";
			this.btnConfirm.UseVisualStyleBackColor = false;
			this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
			// 
			// lblNoti
			// 
			this.lblNoti.AutoSize = true;
			this.lblNoti.Font = new System.Drawing.Font("Gulim", 10F, System.Drawing.FontStyle.Bold);
			this.lblNoti.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblNoti.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblNoti.Location = new System.Drawing.Point(356, 265);
			this.lblNoti.Name = "lblNoti";
			this.lblNoti.Size = new System.Drawing.Size(190, 14);
			this.lblNoti.TabIndex = 5;
			this.lblNoti.Text = "컨텐츠 선택은 필수입니다.";
			// 
			// dataGridView_Contents
			// 
			this.dataGridView_Contents.AllowUserToAddRows = false;
			this.dataGridView_Contents.AllowUserToDeleteRows = false;
			this.dataGridView_Contents.AutoGenerateColumns = false;
			this.dataGridView_Contents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_Contents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.contentMngtSeqDataGridViewTextBoxColumn,
            this.contentIssueNoDataGridViewTextBoxColumn,
            this.contentTitleDataGridViewTextBoxColumn,
            this.diseaseNameDataGridViewTextBoxColumn,
            this.contentDescDataGridViewTextBoxColumn,
            this.contentImageUrlDataGridViewTextBoxColumn});
			this.dataGridView_Contents.DataSource = this.contentItemBindingSource;
			this.dataGridView_Contents.Location = new System.Drawing.Point(12, 49);
			this.dataGridView_Contents.Name = "dataGridView_Contents";
			this.dataGridView_Contents.ReadOnly = true;
			this.dataGridView_Contents.RowHeadersVisible = false;
			this.dataGridView_Contents.RowTemplate.Height = 23;
			this.dataGridView_Contents.Size = new System.Drawing.Size(563, 197);
			this.dataGridView_Contents.TabIndex = 6;
			this.dataGridView_Contents.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridView_Contents_RowPrePaint);
			// 
			// contentMngtSeqDataGridViewTextBoxColumn
			// 
			this.contentMngtSeqDataGridViewTextBoxColumn.DataPropertyName = "contentMngtSeq";
			this.contentMngtSeqDataGridViewTextBoxColumn.HeaderText = "일련번호";
			this.contentMngtSeqDataGridViewTextBoxColumn.Name = "contentMngtSeqDataGridViewTextBoxColumn";
			this.contentMngtSeqDataGridViewTextBoxColumn.ReadOnly = true;
			this.contentMngtSeqDataGridViewTextBoxColumn.Visible = false;
			// 
			// contentIssueNoDataGridViewTextBoxColumn
			// 
			this.contentIssueNoDataGridViewTextBoxColumn.DataPropertyName = "contentIssueNo";
			this.contentIssueNoDataGridViewTextBoxColumn.HeaderText = "발행번호";
			this.contentIssueNoDataGridViewTextBoxColumn.Name = "contentIssueNoDataGridViewTextBoxColumn";
			this.contentIssueNoDataGridViewTextBoxColumn.ReadOnly = true;
			this.contentIssueNoDataGridViewTextBoxColumn.Visible = false;
			// 
			// contentTitleDataGridViewTextBoxColumn
			// 
			this.contentTitleDataGridViewTextBoxColumn.DataPropertyName = "contentTitle";
			this.contentTitleDataGridViewTextBoxColumn.HeaderText = "제목";
			this.contentTitleDataGridViewTextBoxColumn.MinimumWidth = 20;
			this.contentTitleDataGridViewTextBoxColumn.Name = "contentTitleDataGridViewTextBoxColumn";
			this.contentTitleDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// diseaseNameDataGridViewTextBoxColumn
			// 
			this.diseaseNameDataGridViewTextBoxColumn.DataPropertyName = "diseaseName";
			this.diseaseNameDataGridViewTextBoxColumn.HeaderText = "관련질환";
			this.diseaseNameDataGridViewTextBoxColumn.Name = "diseaseNameDataGridViewTextBoxColumn";
			this.diseaseNameDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// contentDescDataGridViewTextBoxColumn
			// 
			this.contentDescDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.contentDescDataGridViewTextBoxColumn.DataPropertyName = "contentDesc";
			this.contentDescDataGridViewTextBoxColumn.HeaderText = "설명";
			this.contentDescDataGridViewTextBoxColumn.MinimumWidth = 50;
			this.contentDescDataGridViewTextBoxColumn.Name = "contentDescDataGridViewTextBoxColumn";
			this.contentDescDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// contentImageUrlDataGridViewTextBoxColumn
			// 
			this.contentImageUrlDataGridViewTextBoxColumn.DataPropertyName = "contentImageUrl";
			this.contentImageUrlDataGridViewTextBoxColumn.HeaderText = "컨텐츠URL";
			this.contentImageUrlDataGridViewTextBoxColumn.Name = "contentImageUrlDataGridViewTextBoxColumn";
			this.contentImageUrlDataGridViewTextBoxColumn.ReadOnly = true;
			this.contentImageUrlDataGridViewTextBoxColumn.Visible = false;
			// 
			// contentItemBindingSource
			// 
			this.contentItemBindingSource.DataSource = typeof(Evdevio.Message.Service.ContentItem);
			// 
			// ContentSelectionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(587, 298);
			this.Controls.Add(this.dataGridView_Contents);
			this.Controls.Add(this.lblNoti);
			this.Controls.Add(this.btnConfirm);
			this.Controls.Add(this.rtb_Inform);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "ContentSelectionForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pelmerel 컨텐츠 선택";
			this.TopMost = true;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ContentSelectionForm_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Contents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contentItemBindingSource)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.RichTextBox rtb_Inform;
		private System.Windows.Forms.Button btnConfirm;
		private System.Windows.Forms.Label lblNoti;
		private System.Windows.Forms.DataGridView dataGridView_Contents;
		private System.Windows.Forms.BindingSource contentItemBindingSource;
		private System.Windows.Forms.DataGridViewTextBoxColumn contentMngtSeqDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn contentIssueNoDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn contentTitleDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn diseaseNameDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn contentDescDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn contentImageUrlDataGridViewTextBoxColumn;
	}
}
