/*
 * Shows a wizard step for choosing printers and print modes: it loads stored values into the
 * controls and writes the user's choices back. Construction fills both printer lists from the
 * installed printers. Ready then stores the shared properties holder and service setting and
 * reflects their values in the radio buttons, combo boxes and notice label. IsCompleted checks the
 * choices in a fixed order, warning about and focusing the first missing one, and writes printer
 * names, output type and page mode into that same service setting. The envelope printer is
 * required only when the available services include DTS_ENVL and the service way is PRN, the same
 * condition Ready uses to enable the envelope combo.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Evdevio.Util;
using System.Drawing.Printing;

namespace Evdevio.Wizard
{
    public partial class UcWizardPrint : UcWizardBase, IConfigWizard
    {
        public UcWizardPrint() : base(WizardStep.SET_PRINT)
        {
            InitializeComponent();
            // PrepareComponents runs after InitializeComponent because it fills and relabels
            // controls that InitializeComponent creates.
            PrepareComponents(); 
        } 
 
        private void PrepareComponents()
        {
            initPrinterSettingCombo();
            // These assignments replace the captions set in the designer, so these are the texts
            // shown at run time.
            rbtnEnvelop.Text = "봉투형식(A4,B5)";
            rbtnPaper.Text = "일반복사용지";
            rbtnSinglePageDts.Text = "약물 축약 인쇄 (약물이 7개 까지만 인쇄 될 수 있음)";
            rbtnMultiPageDts.Text = "모두 인쇄 (여러장 인쇄될 수 있음)"; 
        }

        public bool IsCompleted()
        {
            // Set when any of the four paper or envelope service codes is available; only then are
            // the printer, paper type and page mode checked.
            bool HasPelmerel = false;
             
            foreach(string service in HnServiceSetting.AvailableServices)
            {
                if (service.Equals("DTS_A4") || service.Equals("DTS_B5") || service.Equals("HNS_A4") || service.Equals("HNS_B5"))
                {
                    HasPelmerel = true;
                }
            }

            if (HasPelmerel)
            {
                if (string.IsNullOrEmpty(cmbPrinterSetting.Text))
                {
                    MessageBox.Show("헬스네비 서비스 인쇄를 위해 [프린터 설정]를 선택하세요.", "프린터 선택 요청",
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbPrinterSetting.Focus();
                    return false;
                }
                else
                {
                    // The envelope printer is saved here whenever one is chosen, even when the
                    // later DTS_ENVL check does not require it.
                    HnServiceSetting.PrinterName = cmbPrinterSetting.Text;

                    if (!string.IsNullOrEmpty(cmbEnvlPrinterSetting.Text))
                    {
                        HnServiceSetting.EnvlPrinterName = cmbEnvlPrinterSetting.Text;
                    }
                }

                // The checks run printer, then paper type, then page mode. Each failure shows a
                // warning, focuses the control and returns false, but values already written to
                // HnServiceSetting by earlier steps stay written.
                if (!rbtnEnvelop.Checked && !rbtnPaper.Checked)
                {
                    MessageBox.Show("헬스네비 서비스 인쇄에 사용할 [용지 형식]을 선택하세요.", "인쇄용지형식 선택요청",
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    rbtnPaper.Focus();
                    return false;
                }

                if (rbtnPaper.Checked)
                {
                    HnServiceSetting.PrintOutputType = "PAPR";
                }
                else
                {
                    HnServiceSetting.PrintOutputType = "ENVL";
                }

                if (!rbtnSinglePageDts.Checked && !rbtnMultiPageDts.Checked && !rbtnDtsPriorPrint.Checked)
                {
                    MessageBox.Show("헬스네비 인쇄시에\r\n\"모두 인쇄\", \"약물 우선 인쇄\", \"약물 축약 인쇄\" 할지 선택하여 주십시오.", "복약안내 인쇄 면수 선택요청",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    rbtnMultiPageDts.Focus();
                    return false;
                }

                // Page mode codes are "N" for print all, "Y" for condensed and "O" for drug
                // priority. Ready maps them back the same way and shows any other non-empty code
                // as print all.
                if (rbtnMultiPageDts.Checked)
                {
                    HnServiceSetting.SinglePagePrinting = "N";
                }
                else if (rbtnSinglePageDts.Checked)
                {
                    HnServiceSetting.SinglePagePrinting = "Y";
                }
                else
                {
                    HnServiceSetting.SinglePagePrinting = "O";
                }
            }
            

            // A null service way becomes empty, so Equals does not throw and the envelope printer
            // check is skipped.
            string ServiceWay = PropertiesHolder.DtsEnvlServiceWay ?? "";
  
            if (HnServiceSetting.AvailableServices.Contains<string>("DTS_ENVL") && ServiceWay.Equals("PRN"))
            {
                if (string.IsNullOrEmpty(cmbEnvlPrinterSetting.Text))
                {
                    MessageBox.Show("약봉투(전산봉투) 인쇄를 위해 프린터를 선택하세요.", "약봉투 프린터 선택 요청",
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbEnvlPrinterSetting.Focus();
                    return false;
                }
                else
                {
                    HnServiceSetting.EnvlPrinterName = cmbEnvlPrinterSetting.Text;
                }
            }

            // With neither service group available, nothing is validated or written and the step
            // counts as complete.
            return true;
        }

        private void initPrinterSettingCombo()
        {
            // Both lists get the same installed printer names in the same order, and neither gets
            // a preselected item.
            foreach (string prn in PrinterSettings.InstalledPrinters)
            {
                cmbPrinterSetting.Items.Add(prn);
                cmbEnvlPrinterSetting.Items.Add(prn);
            }
        }

        private void UcWizardPrint_Enter(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Stores the shared holder and setting that IsCompleted later reads and updates, then
        /// reflects the saved values in the controls.
        /// </summary>
        public void Ready(InterimPropertiesHolder propertiesHolder, Evdevio.Config.HNServiceSetting serviceSetting)
        {
            this.PropertiesHolder = propertiesHolder;
            this.HnServiceSetting = serviceSetting;

            rtbWizardGuide.Text = "헬스네비 서비스와 약봉투 인쇄에 사용할 프린터와 출력방식을 선택하세요.";

            if (!PropertiesHolder.IsNewConfig && HnServiceSetting.LastUpdateTime != null)
            {
                // Appends the first ten characters of LastUpdateTime and the PC name that last
                // saved the setting.
                rtbWizardGuide.Text += "\r\n(" + HnServiceSetting.LastUpdateTime.Substring(0, 10) + " " + HnServiceSetting.LastUpdatePcName + " 에서 설정한 값을 표시하였습니다)";
            } 


            // Any stored output type other than "PAPR" selects the envelope option. An empty one
            // leaves both unchecked, so IsCompleted forces a choice.
            if (!string.IsNullOrEmpty(HnServiceSetting.PrintOutputType))
            {
                if (HnServiceSetting.PrintOutputType.Equals("PAPR"))
                {
                    rbtnPaper.Checked = true;
                }
                else
                {
                    rbtnEnvelop.Checked = true;
                }
            } 
            else
            {
                rbtnPaper.Checked = false;
                rbtnEnvelop.Checked = false;
            }

            if (!string.IsNullOrEmpty(HnServiceSetting.SinglePagePrinting))
            {
                if (HnServiceSetting.SinglePagePrinting.Equals("Y"))
                {
                    rbtnSinglePageDts.Checked = true;
                }
                else if (HnServiceSetting.SinglePagePrinting.Equals("O"))
                {
                    rbtnDtsPriorPrint.Checked = true;
                }
                else
                {
                    rbtnMultiPageDts.Checked = true;
                }
            }
            else
            {
                rbtnSinglePageDts.Checked = false;
                rbtnMultiPageDts.Checked = false;
            }

            if (!string.IsNullOrEmpty(HnServiceSetting.PrinterName))
            {
                // Setting Text shows the saved name even if it is not among the installed printers
                // in the list, and IsCompleted accepts it as long as it is non-empty.
                cmbPrinterSetting.Text = HnServiceSetting.PrinterName;
            }

            if (!string.IsNullOrEmpty(HnServiceSetting.EnvlPrinterName))
            {
                cmbEnvlPrinterSetting.Text = HnServiceSetting.EnvlPrinterName;
            }

            string ServiceWay = PropertiesHolder.DtsEnvlServiceWay ?? "";
  
             // This is the same condition as the envelope check in IsCompleted, so the envelope
             // combo is enabled only when that check will require a printer.
             if (HnServiceSetting.AvailableServices.Contains<string>("DTS_ENVL") && ServiceWay.Equals("PRN"))
            {
                 lblDtsPrinterNoty.Text = "* 약봉투(전산봉투) 인쇄를 위해 프린터를 선택하세요.";
                 cmbEnvlPrinterSetting.Enabled = true;
            }
             else if (HnServiceSetting.AvailableServices.Contains<string>("DTS_ENVL") && !ServiceWay.Equals("PRN"))
             {
                 lblDtsPrinterNoty.Text = "* 프린터 설정은 개별 약국 프로그램에서 설정하세요.";
                 cmbEnvlPrinterSetting.Enabled = false;
             }
             else
             {
                 lblDtsPrinterNoty.Text = "* 약봉투(전산봉투)용 프린터를 설정할 필요가 없습니다.";
                 cmbEnvlPrinterSetting.Enabled = false;
             }
        }
    } 
}
