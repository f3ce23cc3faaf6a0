/*
 * Wizard page where the user picks the paper size and which print services to use, and the choice
 * is stored in the shared HNServiceSetting. The constructor disables the paper and print controls.
 * Ready then enables only those the price plan's products allow and restores any saved paper size
 * and service codes. The paper radio buttons swap the preview images on the print check boxes.
 * IsCompleted checks the choices with warning or confirm dialogs and, when accepted, writes
 * PrintPaperSize and AvailableServices back to the setting.
 */
using Evdevio.Config;
using Evdevio.Message.Service;
using Evdevio.Wizard;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Evdevio.Wizard
{
    public partial class UcWizardSelecting : UcWizardBase, IConfigWizard
    {
        public UcWizardSelecting()
            : base(WizardStep.SELECT_SVC)
        {
            InitializeComponent();

            // Runs after InitializeComponent because the controls it adjusts are created there.
            PrepareComponents();
        }

        /// <summary>
        /// Default state before Ready: paper and print choices stay disabled until a matching price
        /// plan product enables them, and the envelope service starts checked.
        /// </summary>
        private void PrepareComponents()
        {
            rbtnA4Paper.Enabled = false;
            rbtnB5Paper.Enabled = false;

            cbDtsPrint.Enabled = false;
            cbHnsPrint.Enabled = false;

            cbDtsEnvl.Checked = true;           
        }

        public bool IsCompleted()
        {

            // At least one service must be checked; otherwise a warning is shown and the page
            // stays incomplete.
            if (!cbDtsEnvl.Checked && !cbDtsPrint.Checked && !cbHnsPrint.Checked) {
                MessageBox.Show("선택하신 서비스가 없습니다.\r\n" +
                                "사용할 서비스를 선택하세요..", "사용서비스 선택요청", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Paper buttons are enabled only when the plan has a DTS or HNS product, so the paper warning
            // appears only for such plans.
            if (rbtnA4Paper.Enabled && !rbtnA4Paper.Checked && !rbtnB5Paper.Checked) {
                DialogResult select = MessageBox.Show("헬스네비 서비스 용지를 선택하지 않았습니다.\n계속하시겠습니까?", "헬스네비 서비스 용지 선택 확인", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                
                if (select.Equals(DialogResult.Cancel)) {
                    return false;
                }
            }

            // This confirmation appears only when both print check boxes are enabled, meaning the
            // product list held both a DTS and an HNS product, and neither is checked; choosing OK
            // continues.
            if (cbDtsPrint.Enabled && cbHnsPrint.Enabled && !cbDtsPrint.Checked && !cbHnsPrint.Checked) {
                DialogResult select = MessageBox.Show("헬스네비 서비스 사용을 선택하지 않았습니다."
                    + "\n계속하시겠습니까?", "헬스네비 서비스 사용 선택 확인",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (select.Equals(DialogResult.Cancel))
                    return false;
            }

            // 용지 설정 (복합기 용지)
            if (rbtnA4Paper.Checked || rbtnB5Paper.Checked) {
                // PrintPaperSize is written only when a paper button is checked; with none checked
                // the earlier value in the setting stays.
                if (rbtnA4Paper.Checked) {
                    HnServiceSetting.PrintPaperSize = "A4";
                } else {
                    HnServiceSetting.PrintPaperSize = "B5";
                }
            } 

            // 가용 서비스 설정
            StringBuilder services = new StringBuilder();
            if (cbDtsEnvl.Checked) {
                services.Append("DTS_ENVL").Append(",");
            }
            // Print services are saved with the paper suffix, so a checked print box with no paper
            // chosen adds no code.
            if (cbDtsPrint.Checked) {
                if (rbtnA4Paper.Checked) {
                    services.Append("DTS_A4").Append(",");
                } else if (rbtnB5Paper.Checked) {
                    services.Append("DTS_B5").Append(",");
                }
            }
            if (cbHnsPrint.Checked) {
                if (rbtnA4Paper.Checked) {
                    services.Append("HNS_A4").Append(",");
                } else if (rbtnB5Paper.Checked) {
                    services.Append("HNS_B5").Append(",");
                }
            }
            // Each code was followed by a comma, so the last one is cut before splitting; for
            // example envelope plus DTS on A4 gives "DTS_ENVL,DTS_A4," which becomes the array
            // DTS_ENVL, DTS_A4. An empty list leaves AvailableServices as it was.
            if (services.Length > 0) {
                services.Remove(services.Length - 1, 1);
                HnServiceSetting.AvailableServices = services.ToString().Split(',');
                
            }

            return true;
        }

        private void UcWizardSelecting_Enter(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Both paper buttons share this handler, so it also fires for the button being unchecked;
        /// with neither checked the A4 images are shown.
        /// </summary>
        private void radioButtonPaperSize_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnA4Paper.Checked)
            {
                changeServicePicture("A4");
            }
            else if (rbtnB5Paper.Checked)
            {
                changeServicePicture("B5");
            }
            else
            {
                changeServicePicture("A4");
            }
        }

        /// <summary>
        /// Builds resource names such as dts_b5 and hns_a4 from the lowercased paper size and loads
        /// them as the print check box images.
        /// </summary>
        private void changeServicePicture(string paperSize) {
            cbDtsPrint.Image = (Bitmap)Properties.Resources.ResourceManager.GetObject("dts_" + paperSize.ToLower());
            cbHnsPrint.Image = (Bitmap)Properties.Resources.ResourceManager.GetObject("hns_" + paperSize.ToLower());
        }

        /// <summary>
        /// Stores the shared holder and setting for this page, then rebuilds the controls from
        /// them: first enabling choices per product, then restoring paper and services.
        /// </summary>
        public void Ready(InterimPropertiesHolder propertiesHolder, HNServiceSetting serviceSetting)
        {
            this.PropertiesHolder = propertiesHolder;
            HnServiceSetting = serviceSetting;

            rtbWizardGuide.Text = "헬스네비 서비스에 사용할 용지와 서비스를 선택하세요.";

            // Only for an existing configuration; the first ten characters of LastUpdateTime are
            // shown, so it must be at least that long.
            if (!PropertiesHolder.IsNewConfig && HnServiceSetting.LastUpdateTime != null) { 
                rtbWizardGuide.Text += "\r\n(" + HnServiceSetting.LastUpdateTime.Substring(0,10) + " "
                    + HnServiceSetting.LastUpdatePcName + " 에서 설정한 값을 표시하였습니다)";            
            }

            List<PricePlanProduct> productList = PropertiesHolder.PricePlanProductList;
            foreach (PricePlanProduct product in productList)
            {
                // Either paper variant of a product enables both paper buttons, because the paper
                // is chosen separately from the service.
                if (product.productCode.Equals("DTS_A4") || product.productCode.Equals("DTS_B5"))
                {
                    rbtnA4Paper.Enabled = true;
                    rbtnB5Paper.Enabled = true;
                    cbDtsEnvl.Checked = false;
                    cbDtsPrint.Enabled = true;
                }
                else if (product.productCode.Equals("HNS_A4") || product.productCode.Equals("HNS_B5"))
                {
                    rbtnA4Paper.Enabled = true;
                    rbtnB5Paper.Enabled = true;
                    cbHnsPrint.Enabled = true;
                }
            }

            //용지 선택 설정.
            if (HnServiceSetting.PrintPaperSize != null)
            {
                // Setting Checked also raises the CheckedChanged handler; a stored size other than
                // A4 or B5 leaves the buttons unchanged.
                if (HnServiceSetting.PrintPaperSize.Equals("A4"))
                {
                    rbtnA4Paper.Checked = true;
                    changeServicePicture("A4");                              
                }
                else if (HnServiceSetting.PrintPaperSize.Equals("B5"))
                {
                    rbtnB5Paper.Checked = true;
                    changeServicePicture("B5");                   
                }
            }
            else
            {
                rbtnA4Paper.Checked = false;
                rbtnB5Paper.Checked = false;
            }

            // 사용 서비스 선택 설정.
            cbDtsPrint.Checked = false;
            // All three boxes are cleared and then rechecked only from the saved codes, so the
            // envelope default from PrepareComponents does not carry over; the A4 and B5 codes of
            // a service map to the same check box.
            cbDtsEnvl.Checked = false;
            cbHnsPrint.Checked = false;
            
            if (HnServiceSetting.AvailableServices != null)
            {
                foreach (string service in HnServiceSetting.AvailableServices)
                {                    
                    if (service.Equals("DTS_ENVL"))
                    {
                        cbDtsEnvl.Checked = true;
                    }
                    else if (service.Equals("DTS_A4") || service.Equals("DTS_B5"))
                    {
                        cbDtsPrint.Checked = true;
                    }
                    else if (service.Equals("HNS_A4") || service.Equals("HNS_B5"))
                    {
                        cbHnsPrint.Checked = true;
                    }
                }
            }            
        }
    }
}
