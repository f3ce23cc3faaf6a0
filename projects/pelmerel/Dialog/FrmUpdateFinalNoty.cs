/*
 * Shows a single topmost notice with one OK button after the update download. The form does no
 * work of its own and only returns OK to its caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdevio.Dialog
{
    /// <summary>
    /// 업데이트 파일 다운로드가 끝난 뒤, 프로그램을 종료하고 설치를 시작한다는 마지막 안내.
    /// [확인]을 누르면 닫히고, 호출한 DoingUpdateManager 가 설치 시작과 종료를 진행한다.
    /// </summary>
    public class FrmUpdateFinalNoty : Form
    {
        private Label lblMessage;
        private Button btnOk;

        public FrmUpdateFinalNoty()
        {
            this.SuspendLayout();

            this.Text = "프로그램 업데이트";
            this.Font = new Font("Malgun Gothic", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // TopMost keeps the notice above other windows so it is not lost behind them.
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(400, 140);

            lblMessage = new Label
            {
                Text = "업데이트 파일을 모두 내려받았습니다.\r\n\r\n[확인]을 누르면 헬스네비 프로그램이 종료되고\r\n잠시 후 업데이트 설치가 시작됩니다.",
                Location = new Point(15, 12),
                Size = new Size(370, 80)
            };

            btnOk = new Button
            {
                Text = "확인",
                Location = new Point(155, 100),
                Size = new Size(90, 30),
                DialogResult = DialogResult.OK
            };

            this.AcceptButton = btnOk;
            // OK is also the cancel button, so pressing Esc gives the same OK result as clicking
            // it.
            this.CancelButton = btnOk;

            this.Controls.Add(lblMessage);
            this.Controls.Add(btnOk);

            this.ResumeLayout(false);
        }
    }
}
