using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Evdevio.Config;
using Evdevio.Exception;
using Evdevio.Message.Service;

namespace Evdevio.Wizard
{
    /// <summary>
    /// Shared pieces of the code-only wizard pages: controls laid out like the designer pages
    /// (guide box at 5,5, navy labels, beige text boxes, orange buttons), the server error messages
    /// the existing pages show, and the clean-up of what the server sends before later pages read it.
    /// </summary>
    internal static class WizardPageUtil
    {
        internal static readonly Color TextColor = Color.FromArgb(0, 8, 71);
        internal static readonly Color EmphasisColor = Color.FromArgb(230, 0, 18);
        internal static readonly Color PageColor = Color.FromArgb(251, 250, 250);

        internal static RichTextBox AddGuide(Control parent, string text, int height = 50)
        {
            var rtb = new RichTextBox
            {
                BackColor = PageColor, BorderStyle = BorderStyle.None, ReadOnly = true, TabStop = false,
                Font = new Font("Malgun Gothic", 10F, FontStyle.Regular, GraphicsUnit.Point, 129),
                ForeColor = TextColor, Location = new Point(5, 5), Size = new Size(566, height),
                ScrollBars = RichTextBoxScrollBars.Vertical, Name = "rtbWizardGuide", Text = text
            };
            parent.Controls.Add(rtb);
            return rtb;
        }

        internal static Label AddLabel(Control parent, string text, int x, int y, int width = 150)
        {
            var label = new Label
            {
                Text = text, Location = new Point(x, y), Size = new Size(width, 17), ForeColor = TextColor,
                TextAlign = ContentAlignment.MiddleRight,
                Font = new Font("Malgun Gothic", 9F, FontStyle.Bold)
            };
            parent.Controls.Add(label);
            return label;
        }

        internal static TextBox AddTextBox(Control parent, string name, int x, int y, int width = 200, bool password = false)
        {
            var tb = new TextBox
            {
                Name = name, Location = new Point(x, y), Size = new Size(width, 23), BackColor = Color.Beige,
                BorderStyle = BorderStyle.FixedSingle, ForeColor = Color.FromArgb(46, 46, 46)
            };
            if (password) tb.PasswordChar = '*';
            parent.Controls.Add(tb);
            return tb;
        }

        internal static Button AddButton(Control parent, string text, int x, int y, int width, System.EventHandler click)
        {
            var btn = new Button
            {
                Text = text, Location = new Point(x, y), Size = new Size(width, 30), FlatStyle = FlatStyle.Flat,
                BackColor = Color.FromArgb(240, 131, 0), ForeColor = Color.White, UseVisualStyleBackColor = false,
                Font = new Font("Malgun Gothic", 9.25F, FontStyle.Bold)
            };
            btn.FlatAppearance.BorderColor = Color.FromArgb(66, 66, 66);
            btn.Click += click;
            parent.Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// Appends "label value" with the value in the emphasis colour, as UcWizardFinal does.
        /// </summary>
        internal static void AppendItem(RichTextBox rtb, string label, string value)
        {
            rtb.SelectionStart = rtb.TextLength;
            rtb.SelectionColor = rtb.ForeColor;
            rtb.AppendText("■ " + label + " : ");
            rtb.SelectionStart = rtb.TextLength;
            rtb.SelectionColor = EmphasisColor;
            rtb.AppendText((string.IsNullOrEmpty(value) ? "-" : value) + "\n");
            rtb.SelectionColor = rtb.ForeColor;
        }

        /// <summary>
        /// The same messages UcWizardPasswordSetting shows for a failed call: WebException means no
        /// connection, TaskCanceledException a delay, anything else (a null reply included) unknown.
        /// </summary>
        internal static void ShowServerError(System.Exception ex, Control focus)
        {
            var inner = (ex is PharmWebException) ? ex.InnerException : null;
            if (inner is WebException)
                MessageBox.Show(string.Format(Properties.Resources.MsgServerConnFailError, inner.Message),
                    Properties.Resources.MsgTitleServerConnError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (inner is TaskCanceledException)
                MessageBox.Show(Properties.Resources.MsgServerConnDelayError,
                    Properties.Resources.MsgTitleServerConnDelayError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show(Properties.Resources.MsgServerConnUnknownError,
                    Properties.Resources.MsgTitleServerConnError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (focus != null) focus.Focus();
        }

        /// <summary>
        /// Server answered with a result other than "S" (or nothing): same format as UcWizardEnvlForm,
        /// {0} = what was asked, {1} = resultDesc, {2} = Developer, {3} = DeveloperTelNo.
        /// </summary>
        internal static void ShowRequestFail(string what, string resultDesc, Control focus)
        {
            MessageBox.Show(
                string.Format(Properties.Resources.MsgContentServerRequestFail, what, resultDesc,
                    Properties.Resources.Developer, Properties.Resources.DeveloperTelNo),
                string.Format(Properties.Resources.MsgTitleServerRequestFail, what),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (focus != null) focus.Focus();
        }

        internal static bool IsSuccess(string result)
        {
            return "S".Equals(result);
        }

        /// <summary>
        /// Later pages assume non-null product lists (UcWizardSelecting iterates
        /// PricePlanProductList) and a non-null DtsEnvlServiceWay (UcWizardEnvlForm.Ready calls
        /// Equals on it), while the server may leave them null.
        /// </summary>
        internal static InterimPropertiesHolder PrepareHolder(InterimPropertiesHolder holder)
        {
            if (holder.PricePlanProductList == null) holder.PricePlanProductList = new List<PricePlanProduct>();
            if (holder.EvdevioProductList == null) holder.EvdevioProductList = new List<PricePlanProduct>();
            if (holder.DtsEnvlServiceWay == null) holder.DtsEnvlServiceWay = string.Empty;
            return holder;
        }

        /// <summary>
        /// A copy, so the pages do not change HNConfigManager's in-memory setting before FINAL saves;
        /// AvailableServices is never null (UcWizardPrint and UcWizardFinal iterate it) and a
        /// LastUpdateTime shorter than 10 characters is dropped (the pages call Substring(0, 10)).
        /// </summary>
        internal static HNServiceSetting PrepareSetting(HNServiceSetting setting)
        {
            var js = new JavaScriptSerializer();
            var copy = setting == null ? new HNServiceSetting() : js.Deserialize<HNServiceSetting>(js.Serialize(setting));
            if (copy.AvailableServices == null) copy.AvailableServices = new string[0];
            if (copy.LastUpdateTime != null && copy.LastUpdateTime.Length < 10) copy.LastUpdateTime = null;
            return copy;
        }
    }
}
