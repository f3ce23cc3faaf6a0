/*
 * Last wizard page: it shows a summary of the collected settings and, on completion, saves them.
 * Ready fills the summary box from the shared HNServiceSetting, using the Pelmerel helpers to turn
 * each stored value or code into display text and EmphasizeValue to append it in the emphasis
 * color. IsCompleted builds subscription info from the properties holder and stamps the setting
 * with this machine's name and the current day. It then writes Internet Explorer page setup values
 * to the registry and saves everything through HNConfigManager, uploading only when that save
 * succeeds. Ready must run before IsCompleted, since both read the PropertiesHolder and
 * HnServiceSetting that Ready assigns.
 */
#region Using Directives

using Microsoft.Win32;
using Evdevio.Config;
using Evdevio.Const;
using Evdevio.Encrypt;
using Evdevio.Message.Service;
using Evdevio.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

#endregion

namespace Evdevio.Wizard
{
    public class UcWizardFinal : UcWizardBase, IConfigWizard
    {
        #region Constructors

        public UcWizardFinal() : base(WizardStep.FINAL)
        {
            InitializeComponent();
        }
        #endregion
        #region Class Methods

        public bool IsCompleted()
        {
            HNSubscriptionInfo subscriptionInfo = new HNSubscriptionInfo();

            subscriptionInfo.LoginId = this.PropertiesHolder.LoginId;
            // The password is encrypted with the login id and the service id as further inputs, so
            // all three values shape the stored result.
            subscriptionInfo.LoginPassword = PasswordEncryptor.EncryptPassword(
                this.PropertiesHolder.LoginId,
                this.PropertiesHolder.ServiceId.ToString(),
                this.PropertiesHolder.LoginPassword);
            subscriptionInfo.ServiceId = this.PropertiesHolder.ServiceId.ToString();
            subscriptionInfo.PharmacyName = this.PropertiesHolder.PharmName;
            subscriptionInfo.PricePlanName = this.PropertiesHolder.PricePlanName;
            subscriptionInfo.PricePlanCode = this.PropertiesHolder.PricePlanCode;
            subscriptionInfo.PricePlanDesc = this.PropertiesHolder.PricePlanDesc;
            subscriptionInfo.PricePlanApplyDate = this.PropertiesHolder.ServiceApplyDate;
            subscriptionInfo.DtsEnvlServiceWay = this.PropertiesHolder.DtsEnvlServiceWay;
            subscriptionInfo.PricePlanProductList = this.PropertiesHolder.PricePlanProductList;
            subscriptionInfo.IsNorladorCustomer = this.PropertiesHolder.IsNorladorCustomer;

            // 마지막으로 변경한 사용자와 시간을 기록
            HnServiceSetting.LastUpdatePcName = Environment.MachineName;
            // UcWizardDataPc relies on this "yyyy-MM-dd HH:mm:ss" layout when it shows the first
            // ten characters as the date. Both stamps are set before the config object is built,
            // so they are part of what gets saved and uploaded.
            HnServiceSetting.LastUpdateTime = DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss");

            HNServiceConfig serviceConfig = new HNServiceConfig(subscriptionInfo, HnServiceSetting, this.PropertiesHolder.EvdevioProductList);

            // The registry update runs before the save and does not depend on its outcome.
            UpdateIEPrintSetting();

            // The upload runs only after a successful save. Either way the step reports
            // completion, so the wizard moves on even when the save fails.
            if (HNConfigManager.Instance.UpdateAll(serviceConfig))
            {
                HNConfigManager.uploadServiceSetting(subscriptionInfo, HnServiceSetting);
            }

            return true;
        }

        private void EmphasizeValue( string value, Color empColor)
        {
            // Moving the caret to the end with an empty selection makes SelectionColor apply to
            // the text appended next. Resetting the color afterwards keeps later labels in the
            // box's normal color. Each value ends its own line.
            this.rtxtboxSummary.SelectionStart = this.rtxtboxSummary.TextLength;
            this.rtxtboxSummary.SelectionLength = 0;
            this.rtxtboxSummary.SelectionColor = empColor;
            this.rtxtboxSummary.AppendText(value + "\n");
            this.rtxtboxSummary.SelectionColor = this.rtxtboxSummary.ForeColor;
        }

        private string PelmerelUse(HNServiceSetting hnServiceSetting, List<PricePlanProduct> pricePlanProductList)
        {
            // Joins the display names of every available service except DTS_ENVL, which has its
            // own summary line. For codes X, DTS_ENVL, Y the result is "nameX,nameY" once the
            // trailing comma is removed. With no other codes, the not-set text is kept.
            string useMessage = "설정하지 않음";

            StringBuilder productStr = new StringBuilder();
            foreach (string productCode in hnServiceSetting.AvailableServices)
            {
                if (!productCode.Equals("DTS_ENVL"))
                {
                    productStr.Append(PharmServiceConst.GetProductNameByCode(productCode, pricePlanProductList)).Append(",");
                }
            }
            if (productStr.Length > 0)
            {
                productStr.Remove(productStr.Length - 1, 1);
                useMessage = productStr.ToString();
            }

            return useMessage;
        }

        private string PelmerelDtsEnvlUse(HNServiceSetting hnServiceSetting)
        {
            // Returns the yes text when any available service code equals DTS_ENVL, and the no
            // text otherwise.
            string useMessage = "아니오";

            foreach (string productCode in hnServiceSetting.AvailableServices)
            {
                if (productCode.Equals("DTS_ENVL"))
                {
                    useMessage = "예";
                }
            }
            
            return useMessage;
        }

        private string PelmerelPaperSize(HNServiceSetting hnServiceSetting)
        {
            // A null paper size shows the not-set text, and any other value is shown as stored.
            // PelmerelPrinter follows the same rule for the printer name.
            string paperSizeName = "설정하지 않음";
            if (hnServiceSetting.PrintPaperSize != null)
            {
                paperSizeName = hnServiceSetting.PrintPaperSize;
            }
            return paperSizeName;
        }

        private string PelmerelPrinter(HNServiceSetting hnServiceSetting)
        {
            string printerName = "설정하지 않음";
            if (hnServiceSetting.PrinterName != null)
            {
                printerName = hnServiceSetting.PrinterName;
            }
            return printerName;
        }

        private string PelmerelPrintOutputType(HNServiceSetting hnServiceSetting)
        {
            string printOutputType = "설정하지 않음";
            if (hnServiceSetting.PrintOutputType != null)
            {
                // Only the exact code "PAPR" maps to plain paper; any other non-null code is shown
                // as the envelope format.
                printOutputType = hnServiceSetting.PrintOutputType.Equals("PAPR") ?
                    "일반복사용지" : "봉투형식(A4,B5)";
            }
            return printOutputType;
        }

        private string PelmerelSinglePagePrint(HNServiceSetting hnServiceSetting)
        {
            string singlePagePrinting = "설정하지 않음";
            if (hnServiceSetting.SinglePagePrinting != null)
            {
                // "Y" selects shortened drug printing and "O" selects drug-first printing. Any
                // other non-null value falls through to printing everything.
                if (hnServiceSetting.SinglePagePrinting.Equals("Y"))
                {
                    singlePagePrinting = "약물 축약 인쇄 (약물이 7개 까지만 인쇄 될 수 있음)";
                }
                else if (hnServiceSetting.SinglePagePrinting.Equals("O"))
                {
                    singlePagePrinting = "약물 우선 인쇄 (컨텐츠 미출력 될 수 있음)";
                }
                else
                {
                    singlePagePrinting = "모두 인쇄 (여러장 인쇄될 수 있음)";
                }
            }
            return singlePagePrinting;
        }
        #endregion
        #region IConfigWizard Members

        /// <summary>
        /// 서비스 설정을 하기 전에 호출되서 필요한 초기화 작업을 한다.
        /// - 기존 설정이 존재하는 경우 기존 설정을 보여준다.
        /// - 설정이 존재하지 않는 경우 디폴트 정보를 보여준다.
        /// </summary>
        /// <param name="propertiesHolder">사용자가 입력한 정보와 설정 파일에 설정된 정보를 갖는 객체</param>
        public void Ready(InterimPropertiesHolder propertiesHolder, HNServiceSetting serviceSetting)
        {
            this.PropertiesHolder = propertiesHolder;
            this.HnServiceSetting = serviceSetting;

            Color emphasizeColor = Color.FromArgb(230, 0, 18);

            // Clearing the box first means a repeated Ready call rebuilds the summary instead of
            // appending a second copy.
            this.rtxtboxSummary.Text = string.Empty;

            this.rtxtboxSummary.SelectionStart = this.rtxtboxSummary.TextLength;
            this.rtxtboxSummary.SelectionLength = 0;
            this.rtxtboxSummary.SelectionColor = Color.FromArgb(230, 0, 18);

            // The pharmacy name is appended in the emphasis color, then the color is reset so the
            // greeting after it uses the normal color.
            this.rtxtboxSummary.AppendText(propertiesHolder.PharmName);           

            this.rtxtboxSummary.SelectionColor = this.rtxtboxSummary.ForeColor;

            this.rtxtboxSummary.AppendText("님! 헬스네비 서비스 사용에 필요한 모든 설정을 완료하였습니다.\n");
            this.rtxtboxSummary.AppendText("아래의 설정내역을 확인하고, [완료]를 누르세요.\n\n");

            this.rtxtboxSummary.AppendText("■ 헬스네비 서비스     : ");
            // Service names are looked up in the holder's EvdevioProductList, not in its
            // PricePlanProductList.
            this.EmphasizeValue(PelmerelUse(this.HnServiceSetting, propertiesHolder.EvdevioProductList), emphasizeColor);
            this.rtxtboxSummary.AppendText("■ 약봉투(A5)복약 사용 : ");
            this.EmphasizeValue(PelmerelDtsEnvlUse(this.HnServiceSetting), emphasizeColor);


            this.rtxtboxSummary.AppendText("■ 헬스네비 서비스 용지: ");
            this.EmphasizeValue(PelmerelPaperSize(this.HnServiceSetting), emphasizeColor);

            this.rtxtboxSummary.AppendText("■ 헬스네비 프린터명   : ");
            this.EmphasizeValue(PelmerelPrinter(this.HnServiceSetting), emphasizeColor);

            this.rtxtboxSummary.AppendText("■ 헬스네비 용지형식   : ");
            this.EmphasizeValue(PelmerelPrintOutputType(this.HnServiceSetting), emphasizeColor);

            this.rtxtboxSummary.AppendText("■ 약물이 많은 경우    : ");
            this.EmphasizeValue(PelmerelSinglePagePrint(this.HnServiceSetting), emphasizeColor);

            this.rtxtboxSummary.AppendText("■ 주 데이터PC        : ");
            // Expects MainDataPc to be set, as UcWizardDataPc.IsCompleted does; with a null value
            // this line throws.
            this.EmphasizeValue(this.HnServiceSetting.MainDataPc.DisplayName, emphasizeColor);
        }

        private void UpdateIEPrintSetting()
        {
            // Settings go to the current user's Internet Explorer page setup key, which
            // CreateSubKey opens or creates with write access.
            string strSubKey_PageSetup = @"Software\Microsoft\Internet Explorer\PageSetup";
            bool bWrite = true;

            try
            {
                RegistryKey ieRegKey = Registry.CurrentUser.CreateSubKey(strSubKey_PageSetup, bWrite);

                ieRegKey.SetValue("footer", "");  //웹페이지 하단 설정 - 없음

                ieRegKey.SetValue("header", "");  //웹페이지 상단 설정 - 없음

                ieRegKey.SetValue("Print_Background", "yes"); //인쇄시 배경색 - 사용

                ieRegKey.SetValue("Shrink_To_Fit", "no"); //페이지에 맞게 크기조절 - 사용안함

                // A4 and B5 paper share the A4 margins, and every other paper size uses the
                // envelope margins. Both sets are converted from millimetres to inches.
                if (HnServiceSetting.PrintPaperSize.Equals("A4") || HnServiceSetting.PrintPaperSize.Equals("B5"))
                {   //A4 사용시 출력여백 설정
                    ieRegKey.SetValue("margin_left", MeasureUtil.convertMillimetersToInches(PharmGlobalConst.A4_MARGIN.Left));      //왼쪽여백 (A4용지 인치단위)

                    ieRegKey.SetValue("margin_right", MeasureUtil.convertMillimetersToInches(PharmGlobalConst.A4_MARGIN.Right));     //오른쪽여백

                    ieRegKey.SetValue("margin_top", MeasureUtil.convertMillimetersToInches(PharmGlobalConst.A4_MARGIN.Top));       //상단여백

                    ieRegKey.SetValue("margin_bottom", MeasureUtil.convertMillimetersToInches(PharmGlobalConst.A4_MARGIN.Bottom));    //하단여백
                }
                else
                {
                    ieRegKey.SetValue("margin_left", MeasureUtil.convertMillimetersToInches(PharmGlobalConst.ENVL_MARGIN.Left));      //왼쪽여백 (A4용지 인치단위)

                    ieRegKey.SetValue("margin_right", MeasureUtil.convertMillimetersToInches(PharmGlobalConst.ENVL_MARGIN.Right));     //오른쪽여백

                    ieRegKey.SetValue("margin_top", MeasureUtil.convertMillimetersToInches(PharmGlobalConst.ENVL_MARGIN.Top));       //상단여백

                    ieRegKey.SetValue("margin_bottom", MeasureUtil.convertMillimetersToInches(PharmGlobalConst.ENVL_MARGIN.Bottom));    //하단여백
                }

            }
            catch (System.Exception e)
            {
                // Any failure here is caught and only its stack trace printed, including one from
                // a null PrintPaperSize at the comparison above. Values written before the failure
                // stay in the registry, and IsCompleted carries on.
                Console.WriteLine(e.StackTrace);
            }

        }


        #endregion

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
            this.rtxtboxSummary = new System.Windows.Forms.RichTextBox();
            this.rtbWizardGuide = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // rtxtboxSummary
            // 
            this.rtxtboxSummary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.rtxtboxSummary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtboxSummary.Font = new System.Drawing.Font("Malgun Gothic", 10F);
            this.rtxtboxSummary.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(8)))), ((int)(((byte)(71)))));
            this.rtxtboxSummary.Location = new System.Drawing.Point(4, 24);
            this.rtxtboxSummary.Name = "rtxtboxSummary";
            this.rtxtboxSummary.ReadOnly = true;
            this.rtxtboxSummary.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtxtboxSummary.Size = new System.Drawing.Size(573, 281);
            this.rtxtboxSummary.TabIndex = 19;
            this.rtxtboxSummary.Text = "";
            // 
            // rtbWizardGuide
            // 
            this.rtbWizardGuide.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbWizardGuide.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.rtbWizardGuide.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(8)))), ((int)(((byte)(71)))));
            this.rtbWizardGuide.Location = new System.Drawing.Point(5, 5);
            this.rtbWizardGuide.Name = "rtbWizardGuide";
            this.rtbWizardGuide.Size = new System.Drawing.Size(566, 13);
            this.rtbWizardGuide.TabIndex = 57;
            this.rtbWizardGuide.Text = "";
            this.rtbWizardGuide.Visible = false;
            // 
            // UcWizardFinal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rtbWizardGuide);
            this.Controls.Add(this.rtxtboxSummary);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.Name = "UcWizardFinal";
            this.ResumeLayout(false);

        }

        #region Variables Declaration

        private IContainer components;
        private RichTextBox rtxtboxSummary;
        
        private RichTextBox rtbWizardGuide;
        #endregion
    }
}
