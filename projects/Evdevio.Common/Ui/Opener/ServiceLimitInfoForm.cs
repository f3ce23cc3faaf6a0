/*
 * Builds a small fixed dialog whose read-only text lists the services limited for the customer and
 * for the doctor, turning service codes into product names through PharmServiceConst.
 * ServiceLimitInfoFormOpener holds the four inputs and shows the form modally; the dialog only
 * informs and returns nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evdevio.Const;

namespace Evdevio.Ui.Opener
{
    /// <summary>
    /// Tells the pharmacist which services are restricted for the patient and for the doctor.
    /// </summary>
    public class ServiceLimitInfoForm : Form
    {
        private readonly TextBox txtInform = new TextBox();
        private readonly Button btnConfirm = new Button();

        public ServiceLimitInfoForm(string customerName, string doctorName, List<string> customerLimitedService, List<string> doctorLimitedService)
        {
            this.Text = "서비스 제한 안내";
            this.ClientSize = new Size(420, 220);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.TopMost = true;

            txtInform.Multiline = true;
            txtInform.ReadOnly = true;
            txtInform.SetBounds(12, 12, 396, 160);
            txtInform.Text = BuildText(customerName, doctorName, customerLimitedService, doctorLimitedService);

            btnConfirm.Text = "확인";
            btnConfirm.SetBounds(320, 182, 88, 28);
            // Setting DialogResult on the button closes the modal dialog when the button is
            // clicked, and AcceptButton lets Enter do the same.
            btnConfirm.DialogResult = DialogResult.OK;
            this.AcceptButton = btnConfirm;

            this.Controls.Add(txtInform);
            this.Controls.Add(btnConfirm);
        }

        private static string BuildText(string customerName, string doctorName, List<string> customerLimitedService, List<string> doctorLimitedService)
        {
            string text = String.Empty;
            // A null or empty list adds no line, so when both lists are empty only the closing
            // notice remains.
            if (customerLimitedService != null && customerLimitedService.Count > 0)
                text += String.Format("{0}님에게 제한된 서비스: {1}\r\n", customerName, PharmServiceConst.GetProductNamesByCodes(customerLimitedService));
            if (doctorLimitedService != null && doctorLimitedService.Count > 0)
                text += String.Format("{0} 의사에게 제한된 서비스: {1}\r\n", doctorName, PharmServiceConst.GetProductNamesByCodes(doctorLimitedService));
            // The closing sentence is always appended, after one line for each non-empty list.
            return text + "위 서비스는 제공되지 않습니다.";
        }
    }

    /// <summary>
    /// Shows ServiceLimitInfoForm modally on the thread that runs OpenForm.
    /// </summary>
    public class ServiceLimitInfoFormOpener
    {
        public string CustomerName { get; set; }
        public string DoctorName { get; set; }
        public List<string> CustomerLimitedService { get; set; }
        public List<string> DoctorLimitedService { get; set; }

        public void OpenForm()
        {
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // frees it and its controls.
            using (ServiceLimitInfoForm form = new ServiceLimitInfoForm(CustomerName, DoctorName, CustomerLimitedService, DoctorLimitedService))
            {
                form.ShowDialog();
            }
        }
    }
}
