/*
 * First wizard page, always reported complete because the constructor sets IsSet. Ready rewrites
 * the text box on every call. If a saved configuration exists, it shows the question resource in
 * the emphasis color with a bold font one point larger; otherwise it shows the plain intro
 * resource. Ready uses neither of its arguments.
 */
#region Using Directives

using Evdevio.Config;
using Evdevio.Const;
using Evdevio.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Evdevio.Wizard
{
    public class UcWizardIntro : UcWizardBase, IConfigWizard
    {
        #region Constructors

        public UcWizardIntro() : base(WizardStep.INTRO)
        {
            InitializeComponent();
            // IsCompleted returns this flag, and nothing in this class clears it.
            this.IsSet = true;
        }
        #endregion
        #region IConfigWizard Members

        public bool IsCompleted()
        {
            return this.IsSet;
        }

        public void Ready(InterimPropertiesHolder propertiesHolder, HNServiceSetting serviceSetting)
        {
            this.rtbIntro.Text = string.Empty;

            if (HNConfigManager.Instance.IsConfigReady)
            {
                this.rtbIntro.SelectionStart = this.rtbIntro.TextLength;
                this.rtbIntro.SelectionLength = 0;
                this.rtbIntro.SelectionColor = Color.FromArgb(230, 0, 18);

                // The emphasis font is built from the box's own font, made one point larger and
                // bold. It applies only to text appended from the caret onward.
                Font baseFont = this.rtbIntro.Font;
                this.rtbIntro.SelectionFont = 
                    new Font(baseFont.FontFamily, baseFont.Size + 1, FontStyle.Bold);
                
                this.rtbIntro.AppendText(Resources.MsgWizardIntroQuestion);
               
                this.rtbIntro.SelectionColor = this.rtbIntro.ForeColor;
            }
            else
            {
                this.rtbIntro.Text = Resources.MsgWizardIntro;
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
            this.rtbIntro = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // rtbIntro
            // 
            this.rtbIntro.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.rtbIntro.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbIntro.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.rtbIntro.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(8)))), ((int)(((byte)(71)))));
            this.rtbIntro.Location = new System.Drawing.Point(20, 40);
            this.rtbIntro.Name = "rtbIntro";
            this.rtbIntro.ReadOnly = true;
            this.rtbIntro.Size = new System.Drawing.Size(509, 224);
            this.rtbIntro.TabIndex = 0;
            this.rtbIntro.Text = "";
            // 
            // UcWizardIntro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rtbIntro);
            this.Name = "UcWizardIntro";
            this.ResumeLayout(false);

        }

        #region Variables Declaration

        private IContainer components;
        private RichTextBox rtbIntro;

        #endregion
    }
}
