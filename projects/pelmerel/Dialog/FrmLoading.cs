/*
 * Runs a supplied delegate on a separate background thread while a marquee progress dialog is
 * shown, and closes that dialog once the work ends. The Shown event starts an STA thread. RunWork
 * stores any exception in Error, then posts FinishWork back to the UI thread through BeginInvoke.
 * FinishWork sets OK or Abort and closes the form. The volatile _running flag is shared by the
 * worker thread and OnFormClosing, so user close attempts are refused while the work runs. Callers
 * read Error after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using slf4net;

namespace Evdevio.Dialog
{
    /// <summary>
    /// 작업(work)을 별도 쓰레드에서 실행하는 동안 진행 중 안내를 보여주고, 작업이 끝나면 스스로 닫힌다.
    /// ShowDialog() 는 작업이 끝난 뒤에 반환한다.
    /// DialogResult: 정상 종료 OK, 작업 중 예외 Abort (예외는 Error 로 읽는다).
    /// </summary>
    public class FrmLoading : Form
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(FrmLoading));

        private readonly Action _work;
        private Thread _workThread;
        /// <summary>
        /// The worker thread writes this flag and the UI thread reads it in OnFormClosing; volatile
        /// keeps that read from seeing a stale value.
        /// </summary>
        private volatile bool _running;

        private Label lblMessage;
        private ProgressBar progressBar;

        /// <summary>
        /// 작업 중 발생한 예외 (없으면 null)
        /// </summary>
        public System.Exception Error { get; private set; }

        public FrmLoading(string title, string message, Action work)
        {
            _work = work;

            this.Text = title;
            this.Font = new Font("Malgun Gothic", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(380, 110);

            lblMessage = new Label
            {
                Text = message,
                Location = new Point(15, 15),
                Size = new Size(350, 40),
                TextAlign = ContentAlignment.MiddleLeft
            };

            progressBar = new ProgressBar
            {
                Location = new Point(15, 65),
                Size = new Size(350, 22),
                Style = ProgressBarStyle.Marquee,
                MarqueeAnimationSpeed = 30
            };

            this.Controls.Add(lblMessage);
            this.Controls.Add(progressBar);

            // Starting the work in Shown rather than in the constructor means the window handle
            // already exists, and RunWork needs that handle to call BeginInvoke.
            this.Shown += FrmLoading_Shown;
        }

        private void FrmLoading_Shown(object sender, EventArgs e)
        {
            // With no work there is nothing to wait for, so the dialog closes at once with OK.
            if (_work == null)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            _running = true;
            // 작업이 인쇄/브라우저 등 STA 가 필요한 기능을 쓸 수 있으므로 STA 쓰레드로 실행한다.
            _workThread = new Thread(RunWork);
            // A background thread does not keep the process alive if the application exits while
            // the work is still running.
            _workThread.IsBackground = true;
            _workThread.SetApartmentState(ApartmentState.STA);
            _workThread.Start();
        }

        private void RunWork()
        {
            try
            {
                _work();
            }
            catch (System.Exception ex)
            {
                Error = ex;
                _logger.Error(ex, "[FrmLoading] '{0}' 작업 중 오류 발생", Text);
            }
            finally
            {
                // This is cleared before FinishWork is posted because Form.Close called from code
                // also reports CloseReason.UserClosing. If the flag were still set, OnFormClosing
                // would cancel that close.
                _running = false;
                try
                {
                    // BeginInvoke needs a live handle, so it is skipped when the form is gone, and
                    // any failure while posting is only logged.
                    if (!IsDisposed && IsHandleCreated)
                    {
                        BeginInvoke(new MethodInvoker(FinishWork));
                    }
                }
                catch (System.Exception ex)
                {
                    _logger.Warn("[FrmLoading] 종료 처리 실패: {0}", ex.Message);
                }
            }
        }

        private void FinishWork()
        {
            // ShowDialog hands this value back to the caller.
            DialogResult = (Error == null) ? DialogResult.OK : DialogResult.Abort;
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 작업 중에는 사용자가 닫을 수 없다.
            if (_running && e.CloseReason == CloseReason.UserClosing)
            {
                // Only user closes are refused, and only while _running is set; application exit
                // or Windows shutdown still close the form.
                e.Cancel = true;
                return;
            }
            base.OnFormClosing(e);
        }
    }
}
