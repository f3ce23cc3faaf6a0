/*
 * Provides a base user control for wizard pages: it holds the step it represents, a settings
 * object and a properties holder that callers assign, and a protected IsSet flag for subclasses.
 * Its message helpers show a modal box and then move focus to a given control, so a page can point
 * the user at the field to correct.
 */
using System.Drawing;
using System.Windows.Forms;
using Evdevio.Config;

namespace Evdevio.Wizard
{
    public class UcWizardBase : UserControl
    {
        private System.ComponentModel.IContainer components;

        public UcWizardBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// WizardStep is get-only, so a constructor is the only place it can be set; the
        /// parameterless one leaves it at its default.
        /// </summary>
        public UcWizardBase(WizardStep wizardStep)
        {
            WizardStep = wizardStep;
            InitializeComponent();
        }

        public WizardStep WizardStep { get; }
        protected bool IsSet { get; set; }
        public HNServiceSetting HnServiceSetting { get; set; }
        public InterimPropertiesHolder PropertiesHolder { get; set; }

        /// <summary>
        /// title and message are format strings whose {0} becomes name, so "{0} required" with
        /// "Port" gives "Port required".
        /// </summary>
        protected void ShowMessageValueRequired(string name, string title, string message, Control control)
        {
            ShowMessageAndFocus(string.Format(title, name), string.Format(message, name), MessageBoxButtons.OK,
                                MessageBoxIcon.Warning, control);
        }

        protected void ShowMessageAndFocus(string title, string message, MessageBoxButtons buttons,
                                           MessageBoxIcon icon, Control control)
        {
            MessageBox.Show(message, title, buttons, icon);

            // MessageBox.Show is modal, so focus moves only after the user closes the box; a null
            // control skips focusing.
            if (control != null)
            {
                control.Focus();
            }
        }

        protected void ShowErrorMessageAndFocus(string title, string message, Control control)
        {
            ShowMessageAndFocus(title, message, MessageBoxButtons.OK, MessageBoxIcon.Error, control);
        }

        protected void ShowInfoMessageAndFocus(string title, string message, Control control)
        {
            ShowMessageAndFocus(title, message, MessageBoxButtons.OK, MessageBoxIcon.Information, control);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(251, 250, 250);
            this.Font = new Font("Malgun Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "UcWizardBase";
            this.Size = new Size(580, 320);
            this.ResumeLayout(false);
        }
    }
}
