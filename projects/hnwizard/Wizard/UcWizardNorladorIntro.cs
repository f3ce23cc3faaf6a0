/*
 * Alternate intro page for the UB_INTRO step. Ready clears the text box on every call and then
 * picks one of two resource texts. The question text is shown in the emphasis color with a bold
 * font one point larger. The plain intro text is shown for every other case, including when no
 * configuration is ready. Neither argument of Ready is used.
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
    /// <summary>
    /// Intro page. It always completes. Its text depends on whether an existing configuration
    /// belongs to a Norlador customer.
    /// </summary>
    public class UcWizardNorladorIntro : UcWizardBase, IConfigWizard
    {
        #region Constructors

        public UcWizardNorladorIntro() : base(WizardStep.UB_INTRO)
        {
            InitializeComponent();
        }
        #endregion
        #region IConfigWizard Members

        public bool IsCompleted()
        {
            return true;
        }       

        public void Ready(InterimPropertiesHolder propertiesHolder, HNServiceSetting serviceSetting)
        {
            this.rtbIntro.Text = string.Empty;

            // The && stops before GetSubscriptionInfo when no configuration is ready, so
            // subscription info is only read from an existing configuration.
            if (HNConfigManager.Instance.IsConfigReady && HNConfigManager.Instance.GetSubscriptionInfo().IsNorladorCustomer)
            {
                this.rtbIntro.SelectionStart = this.rtbIntro.TextLength;
                this.rtbIntro.SelectionLength = 0;
                this.rtbIntro.SelectionColor = Color.FromArgb(230, 0, 18);

                // The emphasis font comes from the box's own font, one point larger and bold, and
                // applies only to the appended question.
                Font baseFont = this.rtbIntro.Font;
                this.rtbIntro.SelectionFont = new Font(baseFont.FontFamily, baseFont.Size + 1, FontStyle.Bold);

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
            this.rtbIntro.Font = new System.Drawing.Font("Malgun Gothic", 10F);
            this.rtbIntro.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(8)))), ((int)(((byte)(71)))));
            this.rtbIntro.Location = new System.Drawing.Point(20, 40);
            this.rtbIntro.Name = "rtbIntro";
            this.rtbIntro.ReadOnly = true;
            this.rtbIntro.Size = new System.Drawing.Size(468, 202);
            this.rtbIntro.TabIndex = 0;
            this.rtbIntro.Text = "";
            // 
            // UcWizardNorladorIntro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rtbIntro);
            this.Name = "UcWizardNorladorIntro";
            this.ResumeLayout(false);

        }

        #region Variables Declaration

        private IContainer components;
        private RichTextBox rtbIntro;

        #endregion
    }
}
