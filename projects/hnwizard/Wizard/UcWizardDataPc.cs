/*
 * Lets the user pick which computer stores service data in the wizard's data-PC step, and writes
 * that choice into the shared service setting. Ready must run first. It stores the properties
 * holder and setting and writes the guide text. On its first call it also fills cmbMyPc with this
 * machine's network entries and seeds the read-only cmbDataPc. The set button copies the cmbMyPc
 * choice into cmbDataPc, and IsCompleted saves the cmbDataPc entry as MainDataPc, or the cmbMyPc
 * entry when cmbDataPc has none.
 */
#region Using Directives

using Evdevio.Config;
using Evdevio.Entity;
using Evdevio.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Evdevio.Wizard
{
    public class UcWizardDataPc : UcWizardBase, IConfigWizard
    {
        #region Constructors

        public UcWizardDataPc() : base(WizardStep.SET_DATAPC)
        {
            this.InitializeComponent();           
        }
        #endregion
        #region Class Methods

        public bool IsCompleted()
        {
            // With no selection the step fails: the user sees a warning, focus returns to the
            // list, and MainDataPc is left unchanged.
            Computer myComputer = (Computer)this.cmbMyPc.SelectedItem;
            if (myComputer == null)
            {
                MessageBox.Show("데이터저장 PC를 선택하세요.", "데이터저장 PC 선택 필수", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cmbMyPc.Focus();
                return false;
            }

            // The data PC shown in cmbDataPc, which Ready and btnThisIsMain fill, is what gets saved.
            // The selection from cmbMyPc is used only when cmbDataPc has no selection.
            Computer dataPc = (Computer)this.cmbDataPc.SelectedItem ?? myComputer;

            HnServiceSetting.MainDataPc = dataPc;
            return true;
        }

        private void UcWizardDataPc_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 버튼 클릭이벤트
        /// 선택한 콤보박스 항목으로 주 컴퓨터를 설정한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnThisIsMain_Click(object sender, EventArgs e)
        {
            Computer myComputer = (Computer)this.cmbMyPc.SelectedItem;
            if (myComputer != null)
            {
                // Clearing first keeps exactly one entry, the chosen computer, in cmbDataPc. That
                // box is disabled, so only this button and Ready change it.
                this.cmbDataPc.Items.Clear();
                this.cmbDataPc.Items.Add(myComputer);
                this.cmbDataPc.SelectedItem = myComputer;
            }
            else
            {
                MessageBox.Show("데이터 저장 PC로 사용할 IP 주소를 선택하세요.", "데이터 저장 PC 선택 필수", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cmbMyPc.Focus();
            }
        }
        /// <summary>
        /// 되돌리기 버튼 클릭이벤트.
        /// 이전값으로 다시 표시해준다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            // Only the text of cmbMyPc changes, to the saved data PC's display name or to empty
            // text when none is saved. cmbDataPc and the saved setting stay as they are.
            this.cmbMyPc.Text = HnServiceSetting.MainDataPc != null ? HnServiceSetting.MainDataPc.DisplayName : "";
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
            rtbWizardGuide.Text = "서비스 데이터를 저장할 PC를 선택합니다.";
            // For an existing configuration the guide shows when and on which PC it was last
            // saved. Substring(0, 10) keeps the date part of the "yyyy-MM-dd HH:mm:ss" stamp that
            // UcWizardFinal writes.
            if(!propertiesHolder.IsNewConfig)
            {
                if(serviceSetting.LastUpdateTime != null)
                {
                    rtbWizardGuide.Text += "\r\n(" + serviceSetting.LastUpdateTime.Substring(0, 10) + " " + serviceSetting.LastUpdatePcName + " 에서 설정한 값을 표시하였습니다)";
                }
            }
            else
            {
                rtbWizardGuide.Text += "\r\n지금 설치하는 PC를 \"메인 데이터 저장 PC\"로 선택합니다.";
            }

            // The lists are filled only while cmbMyPc is empty, so calling Ready again after
            // moving back through the wizard keeps the earlier entries and selections.
            if (this.cmbMyPc.Items.Count == 0)
            {
                this.thisComputerInfos = WindowsNetUtil.FindLocalComputerNetworkInfo();
                
                // One key is built from all local entries and stamped on each of them, so every
                // network entry of this machine carries the same PcHashKey.
                string pcHashKey = SystemUtil.makeSystemUniqueKey(this.thisComputerInfos);

                foreach (Computer computerInfo in this.thisComputerInfos)
                {
                    computerInfo.PcHashKey = pcHashKey;
                    this.cmbMyPc.Items.Add(computerInfo);
                }
                // The first local entry is preselected, which expects the lookup to return at
                // least one entry.
                cmbMyPc.SelectedItem = thisComputerInfos[0];
                
                // A new configuration proposes this machine as the data PC. An existing one shows
                // the saved data PC and also adds it to cmbMyPc, so it can be chosen there again.
                if (propertiesHolder.IsNewConfig)
                {
                    cmbDataPc.Items.Add(thisComputerInfos[0]);
                    cmbDataPc.SelectedItem = thisComputerInfos[0];
                    
                }
                else if (HnServiceSetting.MainDataPc != null)
                {
                    cmbDataPc.Items.Add(HnServiceSetting.MainDataPc);

                    cmbDataPc.SelectedItem = HnServiceSetting.MainDataPc;

                    cmbMyPc.Items.Add(HnServiceSetting.MainDataPc);
                }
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
            this.cmbMyPc = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.btnThisIsMain = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnRestore = new System.Windows.Forms.Button();
            this.rtbWizardGuide = new System.Windows.Forms.RichTextBox();
            this.cmbDataPc = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cmbMyPc
            // 
            this.cmbMyPc.BackColor = System.Drawing.Color.Beige;
            this.cmbMyPc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbMyPc.FormattingEnabled = true;
            this.cmbMyPc.Location = new System.Drawing.Point(267, 143);
            this.cmbMyPc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbMyPc.Name = "cmbMyPc";
            this.cmbMyPc.Size = new System.Drawing.Size(268, 23);
            this.cmbMyPc.TabIndex = 11;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Malgun Gothic", 9.25F);
            this.label21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(8)))), ((int)(((byte)(71)))));
            this.label21.Location = new System.Drawing.Point(15, 124);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(98, 17);
            this.label21.TabIndex = 4;
            this.label21.Text = "데이터 저장 PC";
            // 
            // btnThisIsMain
            // 
            this.btnThisIsMain.BackColor = System.Drawing.Color.Red;
            this.btnThisIsMain.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnThisIsMain.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnThisIsMain.ForeColor = System.Drawing.Color.White;
            this.btnThisIsMain.Location = new System.Drawing.Point(430, 173);
            this.btnThisIsMain.Name = "btnThisIsMain";
            this.btnThisIsMain.Size = new System.Drawing.Size(39, 23);
            this.btnThisIsMain.TabIndex = 37;
            this.btnThisIsMain.Text = "설정";
            this.btnThisIsMain.UseVisualStyleBackColor = false;
            this.btnThisIsMain.Click += new System.EventHandler(this.btnThisIsMain_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Malgun Gothic", 9.25F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(8)))), ((int)(((byte)(71)))));
            this.label1.Location = new System.Drawing.Point(268, 121);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 17);
            this.label1.TabIndex = 38;
            this.label1.Text = "다음 PC를 데이터 PC로 ";
            // 
            // btnRestore
            // 
            this.btnRestore.BackColor = System.Drawing.Color.Green;
            this.btnRestore.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRestore.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnRestore.ForeColor = System.Drawing.Color.White;
            this.btnRestore.Location = new System.Drawing.Point(475, 173);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(70, 23);
            this.btnRestore.TabIndex = 39;
            this.btnRestore.Text = "되돌리기";
            this.btnRestore.UseVisualStyleBackColor = false;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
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
            this.rtbWizardGuide.Size = new System.Drawing.Size(566, 76);
            this.rtbWizardGuide.TabIndex = 59;
            this.rtbWizardGuide.Text = "";
            // 
            // cmbDataPc
            // 
            this.cmbDataPc.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbDataPc.Enabled = false;
            this.cmbDataPc.FormattingEnabled = true;
            this.cmbDataPc.Location = new System.Drawing.Point(18, 144);
            this.cmbDataPc.Name = "cmbDataPc";
            this.cmbDataPc.Size = new System.Drawing.Size(234, 23);
            this.cmbDataPc.TabIndex = 60;
            // 
            // UcWizardDataPc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbDataPc);
            this.Controls.Add(this.rtbWizardGuide);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnThisIsMain);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.cmbMyPc);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.Name = "UcWizardDataPc";
            this.Enter += new System.EventHandler(this.UcWizardDataPc_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Variables Declaration

        private List<Computer> thisComputerInfos;
        private List<Computer> foundComputers;
        private IContainer components;
        
        private ComboBox cmbMyPc;
        private Label label21;
        private Button btnThisIsMain;
        private Label label1;
        private Button btnRestore;
        private RichTextBox rtbWizardGuide;
        private ComboBox cmbDataPc;

        #endregion
    }
}
