/*
 * Hosts six pages in one window, shows one at a time, and passes messages, hourly ticks and key
 * presses on to them. The constructor builds every page through AddPage, each with its own menu
 * button, and shows the first page. It then forces the window handle so other threads can marshal
 * in through BeginInvoke, starts an hourly timer and queues the first hold check. Calls from
 * background threads re-enter on the UI thread before touching controls. Hold-check results are
 * saved to the service setting and, on the main data PC, broadcast. While the mini bar lives, a
 * user close only hides the window; a real close needs IsExiting or another close reason.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdevio.Common;
using Evdevio.Config;
using Evdevio.Const;
using Evdevio.Message.Agent;
using Evdevio.Message.Internal;
using Evdevio.Types;
using Evdevio.Update;
using Evdevio.Update.Manager;
using Evdevio.View;
using Evdevio.Worker;
using slf4net;

namespace Evdevio
{
    /// <summary>
    /// pelmerel 메인 화면.
    /// 여섯 개의 화면(서비스제공현황, 내부알림, 환자정보, 의사서비스설정, 조제약사정보, 서비스환경설정)을
    /// 한 번에 하나씩 보여주고, 내부 메시지/시간별 일정/키 입력을 각 화면으로 전달한다.
    /// 프로그램 시작 시에는 미니바만 보이며, 메인 화면은 미니바의 [메인화면] 버튼으로 연다.
    /// </summary>
    public class MainForm : Form, IViewInform
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(MainForm));

        /// <summary>
        /// 시간별 일정 주기 (1시간)
        /// </summary>
        private const int HOURLY_INTERVAL = 60 * 60 * 1000;

        /// <summary>
        /// Menu buttons use MenuBackColor normally and MenuActiveColor for the page currently
        /// shown; ShowPage swaps the two.
        /// </summary>
        private static readonly Color MenuBackColor = Color.FromArgb(15, 38, 92);
        private static readonly Color MenuActiveColor = Color.FromArgb(92, 170, 159);

        /// <summary>
        /// 화면 하나: 메뉴 버튼과 그 화면의 컨트롤
        /// </summary>
        private class PageEntry
        {
            public string Title;
            public Button MenuButton;
            public Control Page;
        }

        /// <summary>
        /// CreatePages fills this list once, in page order; message, tick and key dispatch all walk
        /// it, so its order is the dispatch order.
        /// </summary>
        private readonly List<PageEntry> _pages = new List<PageEntry>();
        /// <summary>
        /// This stays null until the first ShowPage; OnKeyDown sends keys only to this page.
        /// </summary>
        private PageEntry _currentPage;

        private Panel pnlMenu;
        private Panel pnlContent;
        private FlowLayoutPanel pnlMenuButtons;
        private Button btnToMiniBar;
        private Button btnCheckUpdate;
        private Button btnExit;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblInform;
        private ToolStripStatusLabel lblHolding;
        private ToolStripStatusLabel lblDataPc;
        private System.Windows.Forms.Timer _hourlyTimer;

        private UpdateSummary _latestUpdateSummary;
        /// <summary>
        /// This UI-thread flag stops a second update run from starting while
        /// DoingUpdateManager.Execute is still running, for example from a button clicked inside
        /// one of its dialogs.
        /// </summary>
        private bool _updateRunning;
        /// <summary>
        /// It is set when a background check starts and cleared in RunWorkerCompleted. A check
        /// requested while one is running is skipped, not queued.
        /// </summary>
        private bool _holdCheckRunning;
        /// <summary>
        /// This makes PlaceBesideMiniBar run only on the first ShowMainWindow, so later shows keep
        /// wherever the user moved the window.
        /// </summary>
        private bool _shownOnce;

        /// <summary>
        /// 미니바. Program에서 생성 후 설정한다.
        /// </summary>
        public VMiniBar MiniBar { get; set; }

        /// <summary>
        /// [프로그램 종료]가 요청되어 실제로 닫히는 중인지 여부.
        /// false인 동안 사용자가 창을 닫으면 메인 화면은 숨겨지기만 한다.
        /// </summary>
        public bool IsExiting { get; private set; }

        public MainForm()
        {
            InitializeComponent();

            CreatePages();

            // With no pages nothing is shown; a page that fails to build still adds an entry,
            // because AddPage replaces it with an error label.
            if (_pages.Count > 0)
            {
                ShowPage(_pages[0]);
            }

            // 창이 보이기 전에도 다른 쓰레드(UDP 수신, 타이머)에서 오는 호출을 UI 쓰레드로 넘길 수
            // 있도록 핸들을 미리 만든다.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }

            // A WinForms timer raises Tick on the UI thread, so the page handlers can touch their
            // controls directly.
            _hourlyTimer = new System.Windows.Forms.Timer();
            _hourlyTimer.Interval = HOURLY_INTERVAL;
            _hourlyTimer.Tick += HourlyTimer_Tick;
            _hourlyTimer.Start();

            // 메시지 루프가 돌기 시작하면 서비스 일시정지 상태를 처음 확인한다.
            BeginInvoke(new MethodInvoker(StartServiceHoldCheck));
        }

        #region 화면 구성

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Text = "헬스네비 pelmerel";
            this.Font = new Font("Malgun Gothic", 9F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(980, 640);
            this.MinimumSize = new Size(900, 520);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyPreview = true;
            this.BackColor = Color.White;

            // 상단 메뉴
            pnlMenu = new Panel { Dock = DockStyle.Top, Height = 48, BackColor = MenuBackColor };

            pnlMenuButtons = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.LeftToRight,
                WrapContents = false,
                BackColor = MenuBackColor,
                Padding = new Padding(4, 6, 0, 0)
            };

            FlowLayoutPanel pnlRight = new FlowLayoutPanel
            {
                Dock = DockStyle.Right,
                Width = 290,
                FlowDirection = FlowDirection.RightToLeft,
                WrapContents = false,
                BackColor = MenuBackColor,
                Padding = new Padding(0, 6, 4, 0)
            };

            btnExit = MakeSmallButton("프로그램 종료");
            btnExit.Click += btnExit_Click;
            btnToMiniBar = MakeSmallButton("미니바로");
            btnToMiniBar.Click += btnToMiniBar_Click;
            btnCheckUpdate = MakeSmallButton("업데이트 확인");
            btnCheckUpdate.Click += btnCheckUpdate_Click;
            pnlRight.Controls.Add(btnExit);
            pnlRight.Controls.Add(btnToMiniBar);
            pnlRight.Controls.Add(btnCheckUpdate);

            pnlMenu.Controls.Add(pnlMenuButtons);
            pnlMenu.Controls.Add(pnlRight);

            // 화면 영역
            pnlContent = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };

            // 상태 표시줄
            statusStrip = new StatusStrip { SizingGrip = true };
            lblInform = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft, Text = "준비" };
            lblHolding = new ToolStripStatusLabel { Text = string.Empty, ForeColor = Color.OrangeRed };
            lblDataPc = new ToolStripStatusLabel
            {
                // DataPcStatusMonitor 는 시작 상태를 Disconnect 로 두고 "바뀔 때만" 알려 주므로
                // 처음 표시도 연결 끊김으로 한다.
                Text = "데이터 PC: 연결 끊김",
                BorderSides = ToolStripStatusLabelBorderSides.Left,
                ForeColor = Color.OrangeRed
            };
            statusStrip.Items.Add(lblInform);
            statusStrip.Items.Add(lblHolding);
            statusStrip.Items.Add(lblDataPc);

            // Fill 컨트롤을 먼저 추가해야 도킹 순서상 나머지 영역을 채운다.
            this.Controls.Add(pnlContent);
            this.Controls.Add(pnlMenu);
            this.Controls.Add(statusStrip);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Builds one of the right-hand buttons: AutoSize lets the width follow the text while the
        /// height stays 32, and TabStop false keeps the button out of the keyboard focus order.
        /// </summary>
        private Button MakeSmallButton(string text)
        {
            Button button = new Button
            {
                Text = text,
                AutoSize = true,
                Height = 32,
                FlatStyle = FlatStyle.Flat,
                ForeColor = Color.White,
                BackColor = MenuBackColor,
                Margin = new Padding(2, 2, 2, 2),
                TabStop = false
            };
            button.FlatAppearance.BorderColor = Color.White;
            return button;
        }

        /// <summary>
        /// 여섯 화면을 모두 만든다. 내부 메시지는 보이지 않는 화면에도 전달해야 하므로 처음에 모두 만든다.
        /// 만들다가 실패한 화면은 오류 안내로 대신하여 나머지 프로그램은 계속 동작하게 한다.
        /// </summary>
        private void CreatePages()
        {
            AddPage("서비스제공현황", () => new UcServicePresent(this));
            AddPage("내부알림", () => new UcInternalNotice(this));
            AddPage("환자정보", () => new UcCustomerInfo(this));
            AddPage("의사서비스설정", () => new UcDoctorServiceSetting(this));
            AddPage("조제약사정보", () => new UcPharmacistInfo(this));
            AddPage("서비스환경설정", () => new UcServiceSetting(this));
        }

        /// <summary>
        /// The factory runs inside try, so one page's constructor failure becomes an error label in
        /// its place. The label is neither IEventHandler nor IControlView, so it receives no
        /// messages, ticks, keys or displayView calls.
        /// </summary>
        private void AddPage(string title, Func<Control> factory)
        {
            Control page;
            try
            {
                page = factory();
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[CreatePages] {0} 화면 생성 중 오류 발생", title);
                page = new Label
                {
                    Text = title + " 화면을 여는 중에 오류가 발생하였습니다.\r\n\r\n" + ex.Message,
                    TextAlign = ContentAlignment.MiddleCenter,
                    ForeColor = Color.OrangeRed
                };
            }

            // Every page starts hidden and fills the content panel; ShowPage makes exactly one of
            // them visible.
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            pnlContent.Controls.Add(page);

            Button menuButton = new Button
            {
                Text = title,
                Width = 106,
                Height = 34,
                FlatStyle = FlatStyle.Flat,
                ForeColor = Color.White,
                BackColor = MenuBackColor,
                Margin = new Padding(1, 0, 1, 0),
                TabStop = false
            };
            menuButton.FlatAppearance.BorderSize = 0;

            PageEntry entry = new PageEntry { Title = title, MenuButton = menuButton, Page = page };
            // The lambda captures this entry, so each button shows its own page.
            menuButton.Click += (s, e) => ShowPage(entry);
            pnlMenuButtons.Controls.Add(menuButton);

            _pages.Add(entry);
        }

        /// <summary>
        /// 지정한 화면만 보이게 하고, IControlView 이면 displayView()를 호출한다.
        /// </summary>
        private void ShowPage(PageEntry entry)
        {
            if (entry == null)
            {
                return;
            }

            foreach (PageEntry p in _pages)
            {
                bool active = (p == entry);
                p.MenuButton.BackColor = active ? MenuActiveColor : MenuBackColor;
                // Only pages that are currently visible are touched, so hidden pages are not
                // hidden again.
                if (!active && p.Page.Visible)
                {
                    p.Page.Visible = false;
                }
            }

            _currentPage = entry;
            entry.Page.Visible = true;
            // BringToFront places the page on top of the z-order inside pnlContent.
            entry.Page.BringToFront();

            IControlView controlView = entry.Page as IControlView;
            if (controlView != null)
            {
                try
                {
                    // The cursor is reset in finally even when displayView throws, and the error
                    // goes to the status bar through displayInformation.
                    Cursor = Cursors.WaitCursor;
                    controlView.displayView();
                }
                catch (System.Exception ex)
                {
                    _logger.Error(ex, "[ShowPage] {0} 화면 표시 중 오류 발생", entry.Title);
                    displayInformation(this, ViewInformLevel.ERROR, entry.Title + " 화면 표시 중 오류: " + ex.Message);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }

            entry.Page.Focus();
        }

        #endregion

        #region 창 보이기/숨기기/종료

        /// <summary>
        /// 메인 화면을 보여준다. (미니바의 [메인화면] 버튼)
        /// </summary>
        public void ShowMainWindow()
        {
            if (IsDisposed)
            {
                return;
            }
            if (!_shownOnce)
            {
                _shownOnce = true;
                // Placement happens before the first Show so the window appears directly at its
                // final spot.
                PlaceBesideMiniBar();
            }
            if (!Visible)
            {
                Show();
            }
            // Show alone does not restore a minimized window, so the state is set back to Normal.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            BringToFront();
            Activate();
        }

        /// <summary>
        /// 처음 열 때 미니바 왼쪽에 붙여 둔다 (공간이 없으면 화면 가운데).
        /// </summary>
        private void PlaceBesideMiniBar()
        {
            Rectangle wa = Screen.PrimaryScreen.WorkingArea;
            StartPosition = FormStartPosition.Manual;
            // This is the centred default: for a working area 1920 wide starting at 0 and a form
            // 1000 wide, left = (1920 - 1000) / 2 + 0 = 460. Math.Max keeps top from going above
            // the working area when the form is taller than it.
            int left = (wa.Width - Width) / 2 + wa.Left;
            int top = Math.Max(wa.Top, (wa.Height - Height) / 2 + wa.Top);
            // The form sits left of the mini bar with an 8-pixel gap only if its whole width fits.
            // For example, a mini bar at left 1700 with a form 1000 wide gives 692, which is
            // accepted, and top then lines up with the mini bar.
            if (MiniBar != null && !MiniBar.IsDisposed && MiniBar.Left - Width - 8 >= wa.Left)
            {
                left = MiniBar.Left - Width - 8;
                top = MiniBar.Top;
            }
            Location = new Point(left, top);
        }

        private void btnToMiniBar_Click(object sender, EventArgs e)
        {
            // Hiding keeps the form, its pages and the hourly timer alive; the mini bar is the way
            // back.
            Hide();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("헬스네비 프로그램을 종료하시겠습니까?\r\n종료하면 서비스가 제공되지 않습니다.", "프로그램 종료 확인",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // This must be set before Close, or OnFormClosing would turn the close into a hide
                // while the mini bar exists.
                IsExiting = true;
                Close();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 미니바가 살아 있는 동안 사용자가 X로 닫으면 숨기기만 한다.
            // (미니바가 먼저 닫혔거나, 종료 요청/응용프로그램 종료/Windows 종료인 경우에는 실제로 닫는다)
            if (e.CloseReason == CloseReason.UserClosing && !IsExiting
                && MiniBar != null && !MiniBar.IsDisposed)
            {
                e.Cancel = true;
                Hide();
                return;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The timer is stopped only on a real close; a hidden form keeps receiving hourly
            // ticks.
            if (_hourlyTimer != null)
            {
                _hourlyTimer.Stop();
                _hourlyTimer.Dispose();
                _hourlyTimer = null;
            }
            base.OnFormClosed(e);
        }

        #endregion

        #region 키 입력

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Base runs first so KeyDown subscribers see the key; KeyPreview, set in
            // InitializeComponent, lets the form see keys before the focused child does.
            base.OnKeyDown(e);

            if (_currentPage == null)
            {
                return;
            }

            // Only the page currently shown gets keys; a page that throws is logged and nothing
            // else happens.
            IEventHandler handler = _currentPage.Page as IEventHandler;
            if (handler != null)
            {
                try
                {
                    handler.HandleKeyPress(this, e);
                }
                catch (System.Exception ex)
                {
                    _logger.Error(ex, "[OnKeyDown] {0} 화면 키 처리 중 오류 발생", _currentPage.Title);
                }
            }
        }

        #endregion

        #region 내부 메시지

        /// <summary>
        /// InternalMessageDeliver 가 UDP 수신 쓰레드에서 호출한다. UI 쓰레드로 넘긴 뒤 모든 화면에 전달한다.
        /// </summary>
        public void InternalMessageHandle(InternalMessage message)
        {
            // Messages that are null or arrive after disposal are dropped.
            if (message == null || IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                try
                {
                    // This re-enters the same method on the UI thread, where InvokeRequired is
                    // false and the loop below runs.
                    BeginInvoke(new Action<InternalMessage>(InternalMessageHandle), message);
                }
                catch (System.Exception ex)
                {
                    // 창이 닫히는 중이면 핸들이 없을 수 있다.
                    _logger.Warn("[InternalMessageHandle] 메시지 전달 실패: {0}", ex.Message);
                }
                return;
            }

            // Every page gets the message in _pages order, whether visible or not, and one page
            // throwing does not stop the rest.
            foreach (PageEntry entry in _pages)
            {
                IEventHandler handler = entry.Page as IEventHandler;
                if (handler == null)
                {
                    continue;
                }
                try
                {
                    handler.InternalMessageHandle(message);
                }
                catch (System.Exception ex)
                {
                    _logger.Error(ex, "[InternalMessageHandle] {0} 화면 메시지 처리 중 오류 발생", entry.Title);
                }
            }
        }

        #endregion

        #region 시간별 일정

        /// <summary>
        /// Each page's hourly handler has its own try, so one failure does not skip the pages after
        /// it.
        /// </summary>
        private void HourlyTimer_Tick(object sender, EventArgs e)
        {
            foreach (PageEntry entry in _pages)
            {
                IEventHandler handler = entry.Page as IEventHandler;
                if (handler == null)
                {
                    continue;
                }
                try
                {
                    handler.HoulyScheduledEventHandle();
                }
                catch (System.Exception ex)
                {
                    _logger.Error(ex, "[HourlyTimer_Tick] {0} 화면 시간별 처리 중 오류 발생", entry.Title);
                }
            }

            // The hold check starts after the pages' hourly handlers; if the previous check has
            // not finished, this one is skipped.
            StartServiceHoldCheck();
        }

        #endregion

        #region Data PC 상태

        /// <summary>
        /// DataPcStatusMonitor 의 System.Timers.Timer 쓰레드에서 호출된다.
        /// </summary>
        public void DataPcStatusChangeEventHandle(DataPcStatus dataPcStatus)
        {
            if (dataPcStatus == null || IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(new Action<DataPcStatus>(DataPcStatusChangeEventHandle), dataPcStatus);
                }
                catch (System.Exception ex)
                {
                    _logger.Warn("[DataPcStatusChangeEventHandle] 상태 전달 실패: {0}", ex.Message);
                }
                return;
            }

            // Only MainDataPcStatus decides the label, and any value other than Connect is shown
            // as disconnected.
            if (dataPcStatus.MainDataPcStatus == NetHostStatus.Connect)
            {
                lblDataPc.Text = "데이터 PC: 연결됨";
                lblDataPc.ForeColor = Color.SeaGreen;
            }
            else
            {
                lblDataPc.Text = "데이터 PC: 연결 끊김";
                lblDataPc.ForeColor = Color.OrangeRed;
            }
            _logger.Info("데이터 PC 상태 변경: {0}", dataPcStatus.MainDataPcStatus);

            if (MiniBar != null && !MiniBar.IsDisposed)
            {
                // The same status is forwarded so the mini bar matches the status bar.
                MiniBar.SetDataPcStatus(dataPcStatus);
            }
        }

        #endregion

        #region 소프트웨어 업데이트

        /// <summary>
        /// UpdateManager.SoftwareUpdateChecked 로 불린다. 업데이트가 있으면 바로 업데이트 절차
        /// (DoingUpdateManager: 안내 → 다운로드 → 설치)를 시작한다.
        /// </summary>
        public void HandleSoftwareUpdate(UpdateSummary updateSummary)
        {
            if (IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new Action<UpdateSummary>(HandleSoftwareUpdate), updateSummary);
                return;
            }

            // The summary is stored even when it is null or has no update, so a later button click
            // always uses the latest answer.
            _latestUpdateSummary = updateSummary;

            if (updateSummary != null && updateSummary.HasUpdate)
            {
                btnCheckUpdate.Text = "업데이트 있음";
                btnCheckUpdate.BackColor = Color.DarkOrange;
                // An available update starts the full flow right away; StartSoftwareUpdate returns
                // at once if one is already running.
                StartSoftwareUpdate();
            }
        }

        /// <summary>
        /// 마지막으로 확인한 업데이트 정보로 업데이트를 진행한다. (메인 화면/미니바의 업데이트 버튼)
        /// </summary>
        public void StartSoftwareUpdate()
        {
            // This guard makes the method re-entrant-safe on the UI thread; the flag is cleared in
            // finally, whatever the outcome.
            if (_updateRunning)
            {
                return;
            }

            if (_latestUpdateSummary == null)
            {
                MessageBox.Show("아직 업데이트 정보를 확인하지 못했습니다.\r\n잠시 후 다시 시도하여 주십시오.", "프로그램 업데이트 확인",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            _updateRunning = true;
            try
            {
                // The owner is the main window if it is visible, otherwise the visible mini bar,
                // otherwise null so the dialogs open without an owner.
                Form owner = null;
                if (Visible)
                {
                    owner = this;
                }
                else if (MiniBar != null && !MiniBar.IsDisposed && MiniBar.Visible)
                {
                    owner = MiniBar;
                }

                // Execute runs synchronously on the UI thread, and _updateRunning stays true until
                // it returns or throws.
                new DoingUpdateManager(_latestUpdateSummary).Execute(owner);
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[StartSoftwareUpdate] 소프트웨어 업데이트 중 오류 발생");
                MessageBox.Show("프로그램 업데이트 중에 오류가 발생하였습니다.\r\n\r\n오류내용: " + ex.Message, "업데이트 오류",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _updateRunning = false;
            }
        }

        private void btnCheckUpdate_Click(object sender, EventArgs e)
        {
            StartSoftwareUpdate();
        }

        #endregion

        #region 서비스 일시정지 확인 (ServiceControlManager)

        /// <summary>
        /// 서버에서 서비스 일시정지(STOP) 상태를 백그라운드로 확인한다. 시작 시 한 번, 이후 매시간.
        /// </summary>
        private void StartServiceHoldCheck()
        {
            if (_holdCheckRunning || IsDisposed)
            {
                return;
            }
            _holdCheckRunning = true;

            BackgroundWorker worker = new BackgroundWorker();
            // GetHoldingService runs on a pool thread, and its return value becomes e.Result,
            // which is later cast to string[].
            worker.DoWork += (s, e) =>
            {
                e.Result = new ServiceControlManager().GetHoldingService();
            };
            worker.RunWorkerCompleted += (s, e) =>
            {
                // The flag is cleared before the error and disposed checks, so a failed or late
                // check never blocks the next one.
                _holdCheckRunning = false;
                if (e.Error != null)
                {
                    _logger.Error(e.Error, "[StartServiceHoldCheck] 서비스 일시정지 확인 중 오류 발생");
                    return;
                }
                if (IsDisposed)
                {
                    return;
                }
                // RunWorkerCompleted is normally raised on the UI thread that started the worker,
                // so the direct call is the usual path; the BeginInvoke branch covers other cases.
                if (InvokeRequired)
                {
                    BeginInvoke(new Action<string[]>(ApplyHoldingServices), new object[] { e.Result });
                }
                else
                {
                    ApplyHoldingServices((string[])e.Result);
                }
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// null 이면 서버에서 상태를 가져오지 못한 것이므로 이전 상태를 그대로 둔다.
        /// 상태가 바뀌면 설정(LatestHoldingServices)에 저장하고, 주 데이터 PC 이면 약국 내 PC 들에
        /// HLD 공지를 방송한다.
        /// </summary>
        private void ApplyHoldingServices(string[] holdingServices)
        {
            // Null means the state is unknown and nothing changes, while an empty array means
            // nothing is on hold and clears the label below.
            if (holdingServices == null)
            {
                return;
            }

            // Removing duplicates and sorting makes the comparison below order-independent:
            // {"B","A","A"} becomes {"A","B"}, which equals a saved {"B","A"} after the same
            // treatment.
            string[] current = holdingServices.Distinct().OrderBy(s => s).ToArray();
            string holdingNames = current.Length > 0
                ? PharmServiceConst.GetProductNamesByCodes(current.ToList())
                : string.Empty;

            // The label and the mini bar are refreshed on every successful check, even when the
            // state matches the saved one.
            lblHolding.Text = current.Length > 0 ? "일시정지: " + holdingNames : string.Empty;
            if (MiniBar != null && !MiniBar.IsDisposed)
            {
                MiniBar.SetHoldingServices(holdingNames);
            }

            try
            {
                HNServiceSetting setting = HNConfigManager.Instance.GetServiceSetting();
                if (setting == null)
                {
                    return;
                }

                // The saved list gets the same treatment, and a null saved list counts as nothing
                // on hold.
                string[] previous = (setting.LatestHoldingServices ?? new string[0]).Distinct().OrderBy(s => s).ToArray();
                if (previous.SequenceEqual(current))
                {
                    // When nothing has changed, nothing is saved or announced, so hourly checks do
                    // not repeat the same notice.
                    return;
                }

                // The new state is saved before any broadcast, so the next check compares against
                // it even if the broadcast fails.
                setting.LatestHoldingServices = current;
                HNConfigManager.Instance.UpdateServiceSetting(setting);

                string title = current.Length > 0 ? "헬스네비 서비스 일시정지" : "헬스네비 서비스 일시정지 해제";
                string content = current.Length > 0
                    ? "다음 서비스가 일시정지 되었습니다: " + holdingNames
                    : "일시정지 되었던 서비스가 모두 해제되었습니다.";

                bool isMainDataPc = false;
                try
                {
                    // A failure here is treated as not the main data PC, so the change is shown
                    // locally instead of broadcast.
                    isMainDataPc = HNConfigManager.IsThisMainDataPc();
                }
                catch (System.Exception ex)
                {
                    _logger.Warn("[ApplyHoldingServices] 주 데이터 PC 여부 확인 실패: {0}", ex.Message);
                }

                if (isMainDataPc)
                {
                    // 주 데이터 PC 만 방송하여 약국 PC 수만큼 같은 공지가 쌓이지 않게 한다.
                    // (이 PC 에도 수신되어 내부알림 화면에 기록된다)
                    InternalMessage message = new InternalMessage("RPT-PHM-NTC");
                    message.MessageBody = new PharmInternalNoticeMsg
                    {
                        NoticeType = PharmInternalNoticeType.NTC_TP_HLD,
                        NoticeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        NoticeTitle = title,
                        NoticeContent = content
                    };
                    InternalMessageAgent.Broadcast(message);
                }
                else
                {
                    // On other PCs the change appears only in the status bar and mini bar: WARN
                    // when something is on hold, INFO when everything is released.
                    displayInformation(this, current.Length > 0 ? ViewInformLevel.WARN : ViewInformLevel.INFO,
                        "[" + title + "]" + content);
                }
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[ApplyHoldingServices] 서비스 일시정지 상태 반영 중 오류 발생");
            }
        }

        #endregion

        #region IViewInform

        /// <summary>
        /// 화면들이 보내는 안내 메시지를 상태 표시줄(와 미니바)에 보여준다. 어느 쓰레드에서 불려도 된다.
        /// </summary>
        public void displayInformation(object sender, ViewInformLevel level, string informMessage)
        {
            if (IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(new Action<object, ViewInformLevel, string>(displayInformation), sender, level, informMessage);
                }
                catch (System.Exception ex)
                {
                    _logger.Warn("[displayInformation] 메시지 표시 실패: {0}", ex.Message);
                }
                return;
            }

            // The level picks both the label colour and the log level; any value other than ERROR
            // or WARN is treated as information.
            switch (level)
            {
                case ViewInformLevel.ERROR:
                    lblInform.ForeColor = Color.Red;
                    _logger.Error("[displayInformation] {0}", informMessage);
                    break;
                case ViewInformLevel.WARN:
                    lblInform.ForeColor = Color.DarkOrange;
                    _logger.Warn("[displayInformation] {0}", informMessage);
                    break;
                default:
                    lblInform.ForeColor = Color.Black;
                    _logger.Info("[displayInformation] {0}", informMessage);
                    break;
            }
            // The status label shows one line, so line breaks become spaces: "a\r\nb" becomes "a
            // b". A null message shows only the time prefix.
            lblInform.Text = "[" + DateTime.Now.ToString("HH:mm:ss") + "] " + (informMessage ?? string.Empty).Replace("\r", " ").Replace("\n", " ");

            if (MiniBar != null && !MiniBar.IsDisposed)
            {
                // The mini bar receives the original text, with its line breaks kept.
                MiniBar.ShowInformation(level, informMessage);
            }
        }

        #endregion
    }
}
