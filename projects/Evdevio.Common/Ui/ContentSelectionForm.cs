/*
 * Dialog that asks the user to choose one content item to provide to a named customer. The
 * constructor fills the header and grid at once. The caller shows the form and then reads
 * SelectedContent, which stays null unless a confirm found a row.
 */
using Evdevio.Message.Service;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Evdevio.Ui {
	internal partial class ContentSelectionForm : Form {
		#region Properties..
		internal ContentItem SelectedContent { get; set; }

		internal bool IsDone { get; set; }
		#endregion Properties..

		internal ContentSelectionForm(string customerName, List<ContentItem> contentItemList) {
			InitializeComponent();
			this.setContent(customerName, contentItemList);
		}

		/// <summary>
		/// Replaces the header text rather than appending to it. The customer name is drawn in bold
		/// indigo, one point larger than the font at the end of the text, and only the color is
		/// reset afterward. The notice stays hidden until a confirm fails.
		/// </summary>
		internal void setContent(string customerName, List<ContentItem> contentItemList) {
			rtb_Inform.Text = "아래 제시된 Pelmerel 컨텐츠 중에\r\n";
			rtb_Inform.SelectionStart = rtb_Inform.TextLength;
			rtb_Inform.SelectionLength = 0;
			Font currentFont = rtb_Inform.SelectionFont;
			rtb_Inform.SelectionColor = Color.Indigo;
			rtb_Inform.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size + 1, FontStyle.Bold);
			rtb_Inform.AppendText(customerName);
			rtb_Inform.SelectionColor = rtb_Inform.ForeColor;
			rtb_Inform.AppendText("님에게 제공할 컨텐츠를 선택하여 주십시오.");

			dataGridView_Contents.DataSource = contentItemList;
            this.lblNoti.Hide();
        }

		#region Button Functions...
		/// <summary>
		/// Reads CurrentRow, the row holding the current cell, rather than the selection. With an
		/// empty grid it is null, and the notice is shown instead of closing.
		/// </summary>
		private void btnConfirm_Click(object sender, EventArgs e) {
			this.SelectedContent = dataGridView_Contents.CurrentRow == null ? null : (ContentItem)dataGridView_Contents.CurrentRow.DataBoundItem;

			if (this.SelectedContent == null) {
				lblNoti.Show();
				return;
			}

			this.IsDone = true;
			this.Close();
		}
		#endregion Button Functions...

		#region Form Functions...
		/// <summary>
		/// Any close sets IsDone, so SelectedContent, not IsDone, tells a confirm from a cancel.
		/// </summary>
		private void ContentSelectionForm_FormClosed(object sender, FormClosedEventArgs e) {
			this.IsDone = true;
		}

        /// <summary>
        /// Called before each row paints. User-added rows are off, so every row is bound to a
        /// ContentItem. Rows whose issue number starts with SPC- get a lime background.
        /// </summary>
        private void dataGridView_Contents_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e) {
            ContentItem dataBoundItem = (ContentItem)this.dataGridView_Contents.Rows[e.RowIndex].DataBoundItem;

            if (dataBoundItem.contentIssueNo.StartsWith("SPC-")) {
                this.dataGridView_Contents.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Lime;
            }
        }
        #endregion Form Functions...
    }
}
