/*
 * Shows a customer's duplicate prescription request as a checklist of services, pre-checks those
 * in the setting list, and returns the codes the pharmacist leaves checked.
 * SupplyServiceConfirmFormOpener passes the inputs in, shows the form modally, and copies out
 * whether it was cancelled and the confirmed list. The list is filled in the confirm button's
 * Click handler, which runs before the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evdevio.Const;

namespace Evdevio.Ui.Opener
{
    /// <summary>
    /// Asks which services of a duplicate prescription request are supplied again.
    /// </summary>
    public class SupplyServiceConfirmForm : Form
    {
        private readonly Label lblInform = new Label();
        private readonly CheckedListBox lstServices = new CheckedListBox();
        private readonly Button btnConfirm = new Button();
        private readonly Button btnCancel = new Button();
        /// <summary>
        /// Holds the codes in the same order as the list box items, so a checked index maps
        /// straight back to its code.
        /// </summary>
        private readonly List<string> serviceCodes;

        public List<string> ConfirmedServiceList { get; private set; }

        public SupplyServiceConfirmForm(string customerName, List<string> supplyServiceList, List<string> settingServiceList)
        {
            // A null supply list becomes an empty one, giving an empty checklist.
            this.serviceCodes = supplyServiceList ?? new List<string>();
            this.Text = "중복 요청 확인";
            this.ClientSize = new Size(400, 240);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.TopMost = true;

            lblInform.SetBounds(12, 12, 376, 36);
            lblInform.Text = String.Format("{0}님의 처방전은 이미 요청되었습니다.\r\n다시 제공할 서비스를 선택하여 주십시오.", customerName);

            lstServices.SetBounds(12, 52, 376, 140);
            lstServices.CheckOnClick = true;
            // Each code is shown by its own product name and starts checked when the setting list
            // contains it; for example, codes A and B with setting list {B} show A unchecked and B
            // checked.
            foreach (string code in serviceCodes)
                lstServices.Items.Add(PharmServiceConst.GetProductNamesByCodes(new List<string> { code }),
                    settingServiceList != null && settingServiceList.Contains(code));

            btnConfirm.Text = "확인";
            btnConfirm.SetBounds(206, 202, 88, 28);
            btnConfirm.DialogResult = DialogResult.OK;
            btnConfirm.Click += btnConfirm_Click;
            btnCancel.Text = "취소";
            btnCancel.SetBounds(300, 202, 88, 28);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = btnConfirm;
            this.CancelButton = btnCancel;

            this.Controls.AddRange(new Control[] { lblInform, lstServices, btnConfirm, btnCancel });
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Only the confirm click sets this list, so after Cancel or after closing the window
            // it stays null.
            ConfirmedServiceList = new List<string>();
            foreach (int index in lstServices.CheckedIndices)
                ConfirmedServiceList.Add(serviceCodes[index]);
        }
    }

    /// <summary>
    /// Shows SupplyServiceConfirmForm modally on the thread that runs OpenForm and keeps the answer.
    /// </summary>
    public class SupplyServiceConfirmFormOpener
    {
        public string CustomerName { get; set; }
        public List<string> SupplyServiceList { get; set; }
        public List<string> SettingServiceList { get; set; }

        public bool IsCancelled { get; private set; }
        public List<string> ConfirmedServiceList { get; private set; }

        public void OpenForm()
        {
            using (SupplyServiceConfirmForm form = new SupplyServiceConfirmForm(CustomerName, SupplyServiceList, SettingServiceList))
            {
                // Any result other than OK, including closing by the title bar, counts as
                // cancelled; ConfirmedServiceList is then null, and after OK it may be empty.
                IsCancelled = form.ShowDialog() != DialogResult.OK;
                ConfirmedServiceList = form.ConfirmedServiceList;
            }
        }
    }
}
