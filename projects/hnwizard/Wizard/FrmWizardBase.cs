/*
 * Runs a borderless, step-by-step setup wizard. Subclasses fill UcWizardContols with page controls
 * and call InitControls, which stacks the pages in one panel, labels the side menu images and
 * shows the first page. Next asks the current page's IConfigWizard.IsCompleted before moving on,
 * and each move hands the page being left's properties holder and service setting to the new
 * page's Ready, so entered data travels forward. ActiveWizardControlInd is the one cursor that all
 * navigation methods share. Past the last page, or on cancel once configuration is ready, the
 * wizard may launch a companion executable from its startup folder and exit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Evdevio.Config;
using Evdevio.Util;
using Evdevio.Wizard;

namespace Evdevio.Wizard {
    public class FrmWizardBase
        : Form, IMessageFilter {
        /// <summary>
        /// Pages in display order. This must be set before InitControls runs, and each page must
        /// also implement IConfigWizard because the navigation code casts to it.
        /// </summary>
        protected UcWizardBase[] UcWizardContols {
            get;
            set;
        }
        /// <summary>
        /// Index into UcWizardContols of the page on screen. It starts at 0, and only MoveNext and
        /// MovePrevious change it.
        /// </summary>
        protected int ActiveWizardControlInd {
            get; 
            set;
        }

        /// <summary>
        /// Set once ReConfigureWizard has run, so leaving the UB_AUTH page again after going back
        /// does not reconfigure a second time.
        /// </summary>
        protected bool IsReconfigured {
            get;
            set;
        }

        /// <summary>
        /// Upper bound for hiding unused side menu images; names past pbMenu10 simply find no
        /// control.
        /// </summary>
        private const int MENU_TITLE_NO = 12;

        /// <summary>
        /// A left click on the form, the top panel or either title label starts a window drag.
        /// </summary>
        private HashSet<Control> controlsToMove = new HashSet<Control>();

        public FrmWizardBase() {
            this.InitializeComponent();

            // The filter sees messages for every window of the application, so PreFilterMessage
            // narrows them down through controlsToMove.
            Application.AddMessageFilter(this);
            this.controlsToMove.Add(this);
            this.controlsToMove.Add(pnlTop);
            this.controlsToMove.Add(lbTitle);
            this.controlsToMove.Add(lbWizardTitle);
        }

        /// <summary>
        /// Read when the window handle is created. OR-ing keeps the base class styles and adds the
        /// shadow, since the form draws no border of its own.
        /// </summary>
        protected override CreateParams CreateParams {
            get {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= 0x00020000; // CS_DROPSHADOW
                return cp;
            }
        }

        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        public const int WM_LBUTTONDOWN = 0x0201;

        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Turns a left click on a drag control into a title-bar press: releasing mouse capture and
        /// sending WM_NCLBUTTONDOWN with HT_CAPTION lets Windows move the borderless form.
        /// Returning true swallows the click, so those controls never receive it; every other
        /// message passes through.
        /// </summary>
        public bool PreFilterMessage(ref System.Windows.Forms.Message m) {
            if(m.Msg == WM_LBUTTONDOWN &&
                this.controlsToMove.Contains(Control.FromHandle(m.HWnd))) {
                   ReleaseCapture();
                   SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                return true;
            }
            return false;
        }

        protected static readonly slf4net.ILogger _logger = slf4net.LoggerFactory.GetLogger(typeof(FrmWizardBase));

        /// <summary>
        /// Hooks for subclasses. ReConfigureWizard receives the page's AlreadyJoinedFlag when
        /// MoveNext first leaves the UB_AUTH page.
        /// </summary>
        protected virtual void ConfigureWizard() { }
        protected virtual void ReConfigureWizard(bool isJoined) { }

        /// <summary>
        /// Pages must be added before DisplayActiveWizard shows index 0. It gets a null holder and
        /// setting because there is no earlier page to take them from.
        /// </summary>
        protected virtual void InitControls() {
            SetWizardControls(UcWizardContols, 0);
            //첫번째 컨트롤만 보여 준다.
            btnBack.Visible = false;
            btnBack.Text = @"이전(B)";
            btnOk.Text = @"다음(N)";
            btnCancel.Text = @"취소(C)";
            btnOk.Focus();
            DisplayActiveWizard(null, null);
        }
            
        /// <summary>
        /// Adds the pages from startInx on, then gives image pbMenuN the resource named from page
        /// N's step plus one in two digits, so a page at step 4 gets hnmenu05. After that loop, i
        /// is wizardBases.Length, or startInx if startInx is larger, and images from there up to
        /// the limit are hidden; with 7 pages, pbMenu7 through pbMenu10 are hidden.
        /// </summary>
        protected void SetWizardControls(UcWizardBase[] wizardBases, int startInx) {
            int i;
            for (int j = startInx; j < wizardBases.Length; j++) {
                pnlUcContainer.Controls.Add(wizardBases[j]);
            }

            // orderContainer 지정
            i = 0;
            for (i = startInx; i < wizardBases.Length; i++) {
                var list = pnlOrderContainer.Controls.Find("pbMenu" + i, false);
                if (list != null && list.Length > 0) {
                    var pbMenuSeq = (PictureBox)list[0];
                    pbMenuSeq.Image = (Bitmap)Properties.Resources.ResourceManager.GetObject("hnmenu" + String.Format("{0:00}", (int)(wizardBases[i].WizardStep + 1)));
                    pbMenuSeq.Visible = true;
                }
            }
            for (int inx = i; inx < MENU_TITLE_NO; inx++) {
                var list = pnlOrderContainer.Controls.Find("pbMenu" + inx, false);
                if (list != null && list.Length > 0) {
                    list[0].Visible = false;
                }
            }
        }

        protected void btnOk_Click(object sender, EventArgs e) {
            // The wizard stays on the page until the page reports it is complete.
            if (!((IConfigWizard)UcWizardContols[ActiveWizardControlInd]).IsCompleted()) {
                return;
            }
            MoveNext();
        }

        protected void btnBack_Click(object sender, EventArgs e) {
            MovePrevious();
        }

        protected void btnCancel_Click(object sender, EventArgs e) {
            // 기본 설정이 다 되어 있는 경우
            if (HNConfigManager.Instance.IsConfigReady) {
                PidInfo pidInfo = ProcessUtil.GetUiAppPidFromFile();
                if(pidInfo == null || !ProcessUtil.IsProgramAlreadyRunning(Evdevio.Properties.Resources.ProgNamePelmerel, pidInfo.ProcessId, pidInfo.StartTime)) {
                    DialogResult result = MessageBox.Show(Evdevio.Properties.Resources.WizContentStartProgQuestion, Evdevio.Properties.Resources.WizTitleStartProgQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result.Equals(DialogResult.Yes)) {
                        ProcessFinalStep();
                    } else {
                        // 창을 닫는다.
                        this.Close();
                    }
                } else {
                    Application.Exit();
                }
            } else {
                DialogResult result = MessageBox.Show(Evdevio.Properties.Resources.WizCancelDialogMessage, Evdevio.Properties.Resources.WizCancelDialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (result.Equals(DialogResult.Yes)) {
                    // 프로그램 종료
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Moves forward one page; the holder and setting passed on belong to the page being left.
        /// </summary>
        protected virtual void MoveNext() {
            var activeWizardBase = UcWizardContols[ActiveWizardControlInd];
            if(!IsReconfigured && activeWizardBase.WizardStep == WizardStep.UB_AUTH) {
                ReConfigureWizard(activeWizardBase.PropertiesHolder.AlreadyJoinedFlag);
                IsReconfigured = true;
            }

            ActiveWizardControlInd = ActiveWizardControlInd + 1;
            // Every index above 0 has a previous page, so Back becomes usable.
            if (ActiveWizardControlInd > 0 && !btnBack.Visible) {
                btnBack.Visible = true;
            }

            // Moving past the last page ends the wizard instead of showing another page.
            if (UcWizardContols.Length > ActiveWizardControlInd ) {
                if (UcWizardContols[ActiveWizardControlInd].WizardStep == WizardStep.FINAL) {
                    btnOk.Text = @"완료(N)";
                }

                DisplayActiveWizard(activeWizardBase.PropertiesHolder, activeWizardBase.HnServiceSetting);
            } else {
                // Same running check as cancel. When the program is already running, the user is
                // only told, and the application exits.
                PidInfo pidInfo = ProcessUtil.GetUiAppPidFromFile();
                if(pidInfo == null || !ProcessUtil.IsProgramAlreadyRunning(Evdevio.Properties.Resources.ProgNamePelmerel, pidInfo.ProcessId, pidInfo.StartTime)) {
                    DialogResult result = MessageBox.Show(Evdevio.Properties.Resources.WizCompleteDialogMessage, Evdevio.Properties.Resources.WizCompleteDialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (result.Equals(DialogResult.Yes)) {
                        ProcessFinalStep();
                    } else {
                        // 종료
                        Application.Exit();
                    }
                } else {
                    MessageBox.Show(
                            Evdevio.Properties.Resources.WizContentCompleteNoStart, 
                            Evdevio.Properties.Resources.WizTitleCompleteNoStart, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Application.Exit();
                }

            }
        }

        /// <summary>
        /// There is no lower-bound check here; the method relies on Back being hidden at index 0.
        /// Resetting the OK text undoes the finish label set on the final page. The page being left
        /// supplies the holder for the page now shown.
        /// </summary>
        private void MovePrevious() {
            var activeWizardBase = UcWizardContols[ActiveWizardControlInd];
            ActiveWizardControlInd = ActiveWizardControlInd - 1;
            if (ActiveWizardControlInd == 0) {
                btnBack.Visible = false;
            }
            btnOk.Text = @"다음(N)";

            DisplayActiveWizard(activeWizardBase.PropertiesHolder, activeWizardBase.HnServiceSetting);
        }

        /// <summary>
        /// All pages share one container, so Show and BringToFront put the chosen page on top, and
        /// Ready then loads it from the data handed over. The matching side menu image switches to
        /// its _active resource, and the pointer image moves to that row.
        /// </summary>
        private void DisplayActiveWizard(
                InterimPropertiesHolder propertiesHolder, HNServiceSetting serviceSetting) {
            var ucWizardBase = UcWizardContols[ActiveWizardControlInd];

            ucWizardBase.Show();
            ucWizardBase.BringToFront();

            ((IConfigWizard)ucWizardBase).Ready(propertiesHolder, serviceSetting);
            lbWizardTitle.Text = WizardTitle.getTitle(ucWizardBase.WizardStep);

            var list = pnlOrderContainer.Controls.Find("pbMenu" + (int)(ActiveWizardControlInd), false);
            if (list != null && list.Length  > 0) {
                var pbMenuSeq = (PictureBox)list[0];
                pbMenuSeq.Image =
                    Properties.Resources.ResourceManager.GetObject("hnmenu" + string.Format("{0:00}", (int)(ucWizardBase.WizardStep + 1)) + "_active") as Image;

                pbMenuPointer.Top = pbMenuSeq.Top;
            }
        }

        /// <summary>
        /// Exits only after the start call returns. An exception skips the exit and is swallowed,
        /// which leaves the wizard open.
        /// </summary>
        private void ProcessFinalStep() {
            try {
                StartPelmerelProgram();
                Application.Exit();
            } catch {
            }
        }

        /// <summary>
        /// Looks for the executable next to the wizard's own. When it is missing, the method shows
        /// an error and logs the path, and the caller still exits.
        /// </summary>
        private void StartPelmerelProgram() {
            var exePath = Path.Combine(Application.StartupPath, @"pelmerel.exe");
            if (File.Exists(exePath)) {
                ProcessUtil.StartProgram(exePath, 2);
            } else {
                MessageBox.Show(string.Format(Evdevio.Properties.Resources.MsgContentProgNotExist, exePath, Evdevio.Properties.Resources.Developer, Evdevio.Properties.Resources.DeveloperTelNo) + "\n[확인]버튼을 누르면 마법사가 종료됩니다.", Evdevio.Properties.Resources.MsgTitleProgInstallError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _logger.Error("프로그램이 설치된 경로에서 {0}을 찾을 수 없습니다.", exePath);
            }
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        private IContainer components;

        private Panel pnlOrderContainer;
        private PictureBox pbServiceLogo;
        private Panel pnlBottom;
        private Button btnBack;
        private Button btnOk;
        private Panel pnlTop;
        private Label lbTitle;
        private Label lbWizardTitle;
        private Panel pnlUcContainer;
        private Button btnCancel;
        /// <summary>
        /// These are looked up by the name pbMenu plus the page index, so renaming one breaks the
        /// menu updates.
        /// </summary>
        private PictureBox pbMenu10;
        private PictureBox pbMenu9;
        private PictureBox pbMenu8;
        private PictureBox pbMenu7;
        private PictureBox pbMenu6;
        private PictureBox pbMenu5;
        private PictureBox pbMenu4;
        private PictureBox pbMenu2;
        private PictureBox pbMenu1;
        private PictureBox pbMenu0;
        private PictureBox pbMenuPointer;
        private PictureBox pbMenu3;

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWizardBase));
            this.pnlOrderContainer = new System.Windows.Forms.Panel();
            this.pbMenu10 = new System.Windows.Forms.PictureBox();
            this.pbMenu9 = new System.Windows.Forms.PictureBox();
            this.pbMenu8 = new System.Windows.Forms.PictureBox();
            this.pbMenu7 = new System.Windows.Forms.PictureBox();
            this.pbMenu6 = new System.Windows.Forms.PictureBox();
            this.pbMenu5 = new System.Windows.Forms.PictureBox();
            this.pbMenu4 = new System.Windows.Forms.PictureBox();
            this.pbMenu3 = new System.Windows.Forms.PictureBox();
            this.pbMenu2 = new System.Windows.Forms.PictureBox();
            this.pbMenu1 = new System.Windows.Forms.PictureBox();
            this.pbMenuPointer = new System.Windows.Forms.PictureBox();
            this.pbMenu0 = new System.Windows.Forms.PictureBox();
            this.pbServiceLogo = new System.Windows.Forms.PictureBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lbWizardTitle = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.pnlUcContainer = new System.Windows.Forms.Panel();
            this.pnlOrderContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuPointer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbServiceLogo)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOrderContainer
            // 
            this.pnlOrderContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(237)))), ((int)(((byte)(227)))));
            this.pnlOrderContainer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlOrderContainer.Controls.Add(this.pbMenu10);
            this.pnlOrderContainer.Controls.Add(this.pbMenu9);
            this.pnlOrderContainer.Controls.Add(this.pbMenu8);
            this.pnlOrderContainer.Controls.Add(this.pbMenu7);
            this.pnlOrderContainer.Controls.Add(this.pbMenu6);
            this.pnlOrderContainer.Controls.Add(this.pbMenu5);
            this.pnlOrderContainer.Controls.Add(this.pbMenu4);
            this.pnlOrderContainer.Controls.Add(this.pbMenu3);
            this.pnlOrderContainer.Controls.Add(this.pbMenu2);
            this.pnlOrderContainer.Controls.Add(this.pbMenu1);
            this.pnlOrderContainer.Controls.Add(this.pbMenuPointer);
            this.pnlOrderContainer.Controls.Add(this.pbMenu0);
            this.pnlOrderContainer.Controls.Add(this.pbServiceLogo);
            this.pnlOrderContainer.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlOrderContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlOrderContainer.Name = "pnlOrderContainer";
            this.pnlOrderContainer.Size = new System.Drawing.Size(130, 400);
            this.pnlOrderContainer.TabIndex = 0;
            // 
            // pbMenu10
            // 
            this.pbMenu10.Location = new System.Drawing.Point(20, 355);
            this.pbMenu10.Name = "pbMenu10";
            this.pbMenu10.Size = new System.Drawing.Size(110, 35);
            this.pbMenu10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMenu10.TabIndex = 39;
            this.pbMenu10.TabStop = false;
            // 
            // pbMenu9
            // 
            this.pbMenu9.Location = new System.Drawing.Point(20, 325);
            this.pbMenu9.Name = "pbMenu9";
            this.pbMenu9.Size = new System.Drawing.Size(110, 35);
            this.pbMenu9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMenu9.TabIndex = 37;
            this.pbMenu9.TabStop = false;
            // 
            // pbMenu8
            // 
            this.pbMenu8.Location = new System.Drawing.Point(20, 295);
            this.pbMenu8.Name = "pbMenu8";
            this.pbMenu8.Size = new System.Drawing.Size(110, 35);
            this.pbMenu8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMenu8.TabIndex = 36;
            this.pbMenu8.TabStop = false;
            // 
            // pbMenu7
            // 
            this.pbMenu7.Location = new System.Drawing.Point(20, 265);
            this.pbMenu7.Name = "pbMenu7";
            this.pbMenu7.Size = new System.Drawing.Size(110, 35);
            this.pbMenu7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMenu7.TabIndex = 35;
            this.pbMenu7.TabStop = false;
            // 
            // pbMenu6
            // 
            this.pbMenu6.Location = new System.Drawing.Point(20, 235);
            this.pbMenu6.Name = "pbMenu6";
            this.pbMenu6.Size = new System.Drawing.Size(110, 35);
            this.pbMenu6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMenu6.TabIndex = 34;
            this.pbMenu6.TabStop = false;
            // 
            // pbMenu5
            // 
            this.pbMenu5.Location = new System.Drawing.Point(20, 205);
            this.pbMenu5.Name = "pbMenu5";
            this.pbMenu5.Size = new System.Drawing.Size(110, 35);
            this.pbMenu5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMenu5.TabIndex = 33;
            this.pbMenu5.TabStop = false;
            // 
            // pbMenu4
            // 
            this.pbMenu4.Location = new System.Drawing.Point(20, 175);
            this.pbMenu4.Name = "pbMenu4";
            this.pbMenu4.Size = new System.Drawing.Size(110, 35);
            this.pbMenu4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMenu4.TabIndex = 32;
            this.pbMenu4.TabStop = false;
            // 
            // pbMenu3
            // 
            this.pbMenu3.Location = new System.Drawing.Point(20, 145);
            this.pbMenu3.Name = "pbMenu3";
            this.pbMenu3.Size = new System.Drawing.Size(110, 35);
            this.pbMenu3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMenu3.TabIndex = 40;
            this.pbMenu3.TabStop = false;
            // 
            // pbMenu2
            // 
            this.pbMenu2.Location = new System.Drawing.Point(20, 115);
            this.pbMenu2.Name = "pbMenu2";
            this.pbMenu2.Size = new System.Drawing.Size(110, 35);
            this.pbMenu2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMenu2.TabIndex = 31;
            this.pbMenu2.TabStop = false;
            // 
            // pbMenu1
            // 
            this.pbMenu1.Image = global::Evdevio.Properties.Resources.hnmenu02;
            this.pbMenu1.Location = new System.Drawing.Point(20, 85);
            this.pbMenu1.Name = "pbMenu1";
            this.pbMenu1.Size = new System.Drawing.Size(110, 35);
            this.pbMenu1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMenu1.TabIndex = 30;
            this.pbMenu1.TabStop = false;
            // 
            // pbMenuPointer
            // 
            this.pbMenuPointer.BackColor = System.Drawing.Color.Transparent;
            this.pbMenuPointer.BackgroundImage = global::Evdevio.Properties.Resources.hnmenu_index;
            this.pbMenuPointer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbMenuPointer.InitialImage = null;
            this.pbMenuPointer.Location = new System.Drawing.Point(0, 55);
            this.pbMenuPointer.Name = "pbMenuPointer";
            this.pbMenuPointer.Size = new System.Drawing.Size(24, 35);
            this.pbMenuPointer.TabIndex = 28;
            this.pbMenuPointer.TabStop = false;
            // 
            // pbMenu0
            // 
            this.pbMenu0.Image = global::Evdevio.Properties.Resources.hnmenu01;
            this.pbMenu0.Location = new System.Drawing.Point(20, 55);
            this.pbMenu0.Name = "pbMenu0";
            this.pbMenu0.Size = new System.Drawing.Size(110, 35);
            this.pbMenu0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMenu0.TabIndex = 29;
            this.pbMenu0.TabStop = false;
            // 
            // pbServiceLogo
            // 
            this.pbServiceLogo.Image = global::Evdevio.Properties.Resources.pelmerel_logo_s;
            this.pbServiceLogo.Location = new System.Drawing.Point(3, 3);
            this.pbServiceLogo.Name = "pbServiceLogo";
            this.pbServiceLogo.Size = new System.Drawing.Size(124, 42);
            this.pbServiceLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbServiceLogo.TabIndex = 0;
            this.pbServiceLogo.TabStop = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(222)))));
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnBack);
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Location = new System.Drawing.Point(130, 355);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(580, 45);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(484, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(181)))), ((int)(((byte)(182)))));
            this.btnBack.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(137)))), ((int)(((byte)(137)))), ((int)(((byte)(137)))));
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.Location = new System.Drawing.Point(298, 7);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 27);
            this.btnBack.TabIndex = 1;
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(131)))), ((int)(((byte)(0)))));
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.ForeColor = System.Drawing.SystemColors.Control;
            this.btnOk.Location = new System.Drawing.Point(379, 7);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 27);
            this.btnOk.TabIndex = 0;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(222)))));
            this.pnlTop.Controls.Add(this.lbWizardTitle);
            this.pnlTop.Controls.Add(this.lbTitle);
            this.pnlTop.Location = new System.Drawing.Point(130, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(580, 35);
            this.pnlTop.TabIndex = 2;
            // 
            // lbWizardTitle
            // 
            this.lbWizardTitle.Font = new System.Drawing.Font("Malgun Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbWizardTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(8)))), ((int)(((byte)(71)))));
            this.lbWizardTitle.Location = new System.Drawing.Point(227, 9);
            this.lbWizardTitle.Name = "lbWizardTitle";
            this.lbWizardTitle.Size = new System.Drawing.Size(349, 17);
            this.lbWizardTitle.TabIndex = 1;
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Malgun Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(8)))), ((int)(((byte)(71)))));
            this.lbTitle.Location = new System.Drawing.Point(6, 7);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(220, 20);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "헬스네비 서비스 설정 마법사 - ";
            // 
            // pnlUcContainer
            // 
            this.pnlUcContainer.Location = new System.Drawing.Point(130, 35);
            this.pnlUcContainer.Name = "pnlUcContainer";
            this.pnlUcContainer.Size = new System.Drawing.Size(580, 320);
            this.pnlUcContainer.TabIndex = 3;
            // 
            // FrmWizardBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 400);
            this.Controls.Add(this.pnlUcContainer);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlOrderContainer);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWizardBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "헬스네비서비스 설정 마법사";
            this.pnlOrderContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuPointer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenu0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbServiceLogo)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
