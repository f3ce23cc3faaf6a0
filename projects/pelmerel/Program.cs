using System;
using System.Diagnostics;
using System.Windows.Forms;
using Evdevio.Util;

namespace Evdevio
{
    /// <summary>
    /// pelletix UI 실행 메인 클래스
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Stays null until startup gets past the duplicate-instance check; only assigned right
        /// before the message loop runs.
        /// </summary>
        private static PharmServiceUiContext appContext = null;

        /// <summary>
        /// 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 기존 UI 프로그램이 실행중이 경우, 기존 UI 프로세스를 제거하도록 함
            PidInfo pidInfo = ProcessUtil.GetUiAppPidFromFile();
            // The pid file alone is not trusted: the recorded start time is also compared, so a
            // reused process id is not taken for a running copy.
            if (pidInfo != null && ProcessUtil.IsProgramAlreadyRunning(Process.GetCurrentProcess().ProcessName, pidInfo.ProcessId, pidInfo.StartTime) == true)
            {
                DialogResult dr = MessageBox.Show("헬스네비 UI 프로그램이 현재 실행중입니다.\r\n실행 중인 프로세스를 강제로 종료하고,\r\n헬스네비 UI 프로그램을 다시 실행하시겠습니까?", "프로그램 강제종료 및 재기동 확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    
                if (dr.Equals(DialogResult.Yes))
                {
                    // 실행중인 기존 프로세서 강제 종료
                    Process prevProc = Process.GetProcessById(pidInfo.ProcessId);
                    // The running copy is killed before this process writes its own id and start
                    // time to the pid file.
                    prevProc.Kill();

                }
                else
                {
                    // On No the new copy exits without writing its pid file, so the file still
                    // points at the running process.
                    return;
                }
            }

            // UI 실행 Pid File 생성
            ProcessUtil.CreateUiAppPidFile(new PidInfo(Process.GetCurrentProcess().Id, Process.GetCurrentProcess().StartTime));

            // UI App Context 생성
            appContext = new PharmServiceUiContext();
            
            // If the context reports a failed start, Main returns and no message loop or window is
            // shown.
            if (appContext.IsSucessfulStart==true)
            {
                // Application 실행. 메인화면 팝업
                Application.Run(appContext);
            }
        }
    }
}
