/*
 * Runs the UI side of the program as a WinForms ApplicationContext. The constructor checks the
 * configuration singleton, and if it is ready it does several things in order: it starts the proxy
 * server, builds the main form and the mini bar, and subscribes both forms to the internal message
 * deliverer, the data PC status monitor and the update checker. It then starts the file transfer
 * server and checks the data PC identity. If the configuration is not ready, it offers to launch
 * the setup wizard and records the failure in IsSucessfulStart. Closing either form ends the
 * message loop, and on application exit DisposeAll stops the background services and closes
 * whichever forms remain.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Evdevio.Properties;
using Evdevio.Message.Server;
using Evdevio.Proxy.Server;
using Evdevio.Worker;
using Evdevio.Config;
using Evdevio.Transfer.Server;
using Evdevio.Update;
using Evdevio.Util;
using log4net;
using MessageBox = System.Windows.Forms.MessageBox;
using Application = System.Windows.Forms.Application;

namespace Evdevio
{
    /// <summary>
    /// Ralreren 서비스 진입점
    /// </summary>
    class PharmServiceUiContext : ApplicationContext
    {
        private static readonly slf4net.ILogger _logger = slf4net.LoggerFactory.GetLogger(typeof(MainForm));

        /// <summary>
        /// 서비스가 정상적으로 기동을 성공하였는지 설정을 파일 또는 기타 정보가 잘못되어
        /// 기동에 실패하였는지를 확인하는 용도
        /// </summary>
        public bool IsSucessfulStart { get; set; } = true;

        /// <summary>
        /// Stays null when the configuration is not ready, so every later use is null-checked.
        /// </summary>
        private MainForm _mainForm;

        /// <summary>
        /// These service fields are assigned only on the successful start path.
        /// </summary>
        private VMiniBar _miniBar;
        private InternalMessageDeliver _internalMessageDeliver;
        private ServiceProxyServer _serviceProxyServer;
        private DataPcStatusMonitor _dataPcStatusMonitor;
        private FileTransferServer _fileTransferServer;

        internal PharmServiceUiContext()
        {
            // 프로그램의 생명주기를 관리하기 위해서 Application.ApplicationExit를 등록한다.
            InitializeApplication();
        }

        /// <summary>
        /// 서비스 프로그램에서 사용하는 개체들을 초기화 한다.
        /// 설정파일과 로그 설정을 로딩한다.
        /// 서비스 설정이 되어 있지 않으면 파일에 설정된 실행파일을 기동한다.
        /// </summary>
        private void InitializeApplication()
        {
            _logger.Debug("=====================================================================");
            _logger.Debug("pelmerel UI 프로그램 시작");
            _logger.Debug("---------------------------------------------------------------------");

            // Registered before the configuration check, so DisposeAll also runs after a failed
            // start; it then finds every field null and does nothing.
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            if (HNConfigManager.Instance.IsConfigReady)
            {
                _serviceProxyServer = new ServiceProxyServer();
                // The proxy server is started before any form exists.
                _serviceProxyServer.StartService();

                _mainForm = new MainForm();

                // The mini bar gets the main form, and the main form gets the mini bar back
                // through MiniBar. Only the mini bar is shown here.
                _miniBar = new VMiniBar(_mainForm);
                _mainForm.MiniBar = _miniBar;
                _miniBar.Show();


                _internalMessageDeliver = new InternalMessageDeliver();
                // Each delivered message reaches three handlers in the order they were added: main
                // form, mini bar, then the configuration singleton.
                _internalMessageDeliver.MessageHandlerDelegate += _mainForm.InternalMessageHandle;
                _internalMessageDeliver.MessageHandlerDelegate += _miniBar.InternalMessageHandle;
                _internalMessageDeliver.MessageHandlerDelegate += HNConfigManager.Instance.InternalMessageHandle;
                

                // All handlers are attached before StartService.
                _internalMessageDeliver.StartService();

                _dataPcStatusMonitor = new DataPcStatusMonitor();
                // Only the main form subscribes to status changes, and the subscription is made
                // before Start.
                _dataPcStatusMonitor.DataPcStatusChangeDelegate += _mainForm.DataPcStatusChangeEventHandle;
                _dataPcStatusMonitor.Start();

                // Both forms share one handler, so closing either one ends the context.
                _mainForm.FormClosed += new FormClosedEventHandler(OnFormClosed);
                _miniBar.FormClosed += new FormClosedEventHandler(OnFormClosed);

                // The updater is a local, so it is not kept in a field and DisposeAll does not
                // stop it.
                UpdateManager updater = new UpdateManager();
                updater.SoftwareUpdateChecked += _mainForm.HandleSoftwareUpdate;
                updater.SoftwareUpdateChecked += _miniBar.HandleSoftwarUpdate;

                updater.StartCheckUpdate();

                // 파일 전송 서버 처리부 
                _fileTransferServer = new FileTransferServer();
                _fileTransferServer.StartService();

                // Runs last, after every server and monitor has been started.
                HNConfigManager.Instance.checkDataPcIdentity();

                _logger.Info("pelmerel 프로그램이 정상적으로 기동을 시작하였습니다.");

            }
            else
            {
                // Whatever the answer, the start is marked failed. Answering Yes only launches the
                // wizard as well.
                if(MessageBox.Show(Resources.MsgContentConfigRequired, Resources.MsgTitleConfigRequired, 
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    StartWizardProgram();
                }
                _logger.Debug("서비스 설정파일을 찾을 수 없어서 프로그램을 종료합니다.");
                // A constructor cannot return a status, so this property is the only signal of a
                // failed start.
                IsSucessfulStart = false;
            }
        }

        /// <summary>
        /// 서비스 프로그램 종료처리
        /// 서비스 프로그램에서 사용한 자원들을 해제 한다.
        /// </summary>
        void Application_ApplicationExit(object sender, EventArgs e)
        {
            _logger.Debug("---------------------------------------------------------------------");
            _logger.Debug("pelmerel UI 프로그램 종료");
            _logger.Debug("=====================================================================");
  
            DisposeAll();
        }

        /// <summary>
        /// 메인이 폼이 종료되었을 때에 종료처리를 한다.
        /// </summary>
        private void OnFormClosed(object sender, EventArgs e)
        {
            // Ends this context's message loop.
            ExitThread();
        }

        /// <summary>
        /// 사용했던 리소스를 정리한다.
        /// </summary>
        private void DisposeAll()
        {
            // Services are stopped before the forms are closed. Each field is nulled, so a second
            // call skips it.
            if (null != _dataPcStatusMonitor)
            {
                _dataPcStatusMonitor.Stop();
                _dataPcStatusMonitor = null;
            }


            if (_internalMessageDeliver != null)
            {
                _internalMessageDeliver.StopService();
                _internalMessageDeliver = null;
            }

            if (null != _serviceProxyServer)
            {
                _serviceProxyServer.StopService();
                _serviceProxyServer = null;
            }

            if (_fileTransferServer != null)
            {
                // 파일 전송 서버 중지
                _fileTransferServer.StopService();
                _fileTransferServer = null;
            }

            // The IsDisposed check prevents closing a form that has already been closed and
            // disposed.
            if (_miniBar != null && !_miniBar.IsDisposed)
            {
                _miniBar.Close();
            }

            if (_mainForm != null && !_mainForm.IsDisposed)
            {
                _mainForm.Close();
            }

        }

        /// <summary>
        /// 설치 마법사를 기동시킨다.
        /// </summary>
        private void StartWizardProgram()
        {
            // The wizard is looked for only in the folder of the running executable.
            string wizardPath = Path.Combine(Application.StartupPath, "hnwizard.exe");
            if (File.Exists(wizardPath))
            {
                ProcessUtil.StartProgram(wizardPath, 2);
            }
            else
            {
                // The resource format text receives the missing path and two contact resources,
                // and a fixed Korean line is appended after it.
                MessageBox.Show(
                    string.Format(Properties.Resources.MsgContentProgNotExist,
                        wizardPath, Resources.Developer, Resources.DeveloperTelNo) +
                    "\n[확인]버튼을 누르면 마법사가 종료됩니다.",
                    Resources.MsgTitleProgInstallError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error
                );
                _logger.Error("프로그램이 설치된 경로에서 {0}을 찾을 수 없습니다.", wizardPath);
            }
        }
	}

}
