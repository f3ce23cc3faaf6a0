/*
 * Shows which programs an UpdateSummary would change, together with its release notes. The update
 * button returns OK and the later button returns Cancel. FillData lists only the setup assembly
 * for a "WHOLE" update, and otherwise only the assemblies flagged for update. It disables the
 * update button when no summary is given.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evdevio.Update;
using Evdevio.Update.Assem;

namespace Evdevio.Dialog
{
    /// <summary>
    /// 새 버전 안내. [업데이트] = DialogResult.OK, [다음에]/닫기 = DialogResult.Cancel.
    /// (DoingUpdateManager 는 Cancel 이면 업데이트를 멈춘다)
    /// </summary>
    public class FrmUpdateInfo : Form
    {
        private readonly UpdateSummary _updateSummary;

        private Label lblGuide;
        private ListView lvPrograms;
        private TextBox tbDetails;
        private Button btnUpdate;
        private Button btnLater;

        public FrmUpdateInfo(UpdateSummary updateSummary)
        {
            _updateSummary = updateSummary;
            InitializeComponent();
            FillData();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Text = "프로그램 업데이트 안내";
            this.Font = new Font("Malgun Gothic", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ClientSize = new Size(480, 380);

            lblGuide = new Label
            {
                Text = "헬스네비 프로그램의 새 버전이 있습니다.\r\n[업데이트]를 누르면 파일을 내려받은 뒤 프로그램을 종료하고 설치를 시작합니다.",
                Location = new Point(12, 10),
                Size = new Size(456, 40)
            };

            lvPrograms = new ListView
            {
                Location = new Point(12, 56),
                Size = new Size(456, 150),
                View = System.Windows.Forms.View.Details,
                FullRowSelect = true,
                GridLines = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
                MultiSelect = false
            };
            lvPrograms.Columns.Add("프로그램", 200);
            lvPrograms.Columns.Add("현재 버전", 120);
            lvPrograms.Columns.Add("새 버전", 120);

            Label lblDetails = new Label { Text = "업데이트 내용", Location = new Point(12, 214), Size = new Size(200, 18) };

            tbDetails = new TextBox
            {
                Location = new Point(12, 234),
                Size = new Size(456, 96),
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                BackColor = Color.White
            };

            btnUpdate = new Button { Text = "업데이트", Location = new Point(282, 340), Size = new Size(90, 30), DialogResult = DialogResult.OK };
            btnLater = new Button { Text = "다음에", Location = new Point(378, 340), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };

            this.AcceptButton = btnUpdate;
            this.CancelButton = btnLater;

            this.Controls.Add(lblGuide);
            this.Controls.Add(lvPrograms);
            this.Controls.Add(lblDetails);
            this.Controls.Add(tbDetails);
            this.Controls.Add(btnUpdate);
            this.Controls.Add(btnLater);

            this.ResumeLayout(false);
        }

        private void FillData()
        {
            if (_updateSummary == null)
            {
                btnUpdate.Enabled = false;
                return;
            }

            List<ManagingAssemblyInfo> infos = new List<ManagingAssemblyInfo>();
            // For a whole update only the setup assembly is listed, even if UpdateAssemblyInfos is
            // also filled.
            if ("WHOLE".Equals(_updateSummary.UpdateType))
            {
                if (_updateSummary.SetupAssemblyInfo != null)
                {
                    infos.Add(_updateSummary.SetupAssemblyInfo);
                }
            }
            else if (_updateSummary.UpdateAssemblyInfos != null)
            {
                foreach (ManagingAssemblyInfo info in _updateSummary.UpdateAssemblyInfos)
                {
                    if (info != null && info.UpdateFlag)
                    {
                        infos.Add(info);
                    }
                }
            }

            foreach (ManagingAssemblyInfo info in infos)
            {
                // AssemblyId is used when no display name is set, and a missing version shows "-".
                ListViewItem item = new ListViewItem(string.IsNullOrEmpty(info.AssemblyName) ? info.AssemblyId : info.AssemblyName);
                item.SubItems.Add(info.CurrentAssemblyVersion == null ? "-" : info.CurrentAssemblyVersion.ToString());
                item.SubItems.Add(info.UpdateAssemblyVersion == null ? "-" : info.UpdateAssemblyVersion.ToString());
                lvPrograms.Items.Add(item);
            }

            // Turning "\r\n" into "\n" first stops existing pairs from becoming "\r\r\n":
            // "a\r\nb\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc". A null UpdateDetails shows an
            // empty box.
            string details = _updateSummary.UpdateDetails ?? string.Empty;
            // 서버 내용의 줄바꿈(\n)을 TextBox 에 맞게 바꾼다.
            tbDetails.Text = details.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }
    }
}
