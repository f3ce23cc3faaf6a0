using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Evdevio.Global;

namespace Evdevio.Util
{
    public class PidInfo
    {
        public int ProcessId { get; set; }
        public DateTime StartTime { get; set; }

        public PidInfo(int processId, DateTime startTime)
        {
            this.ProcessId = processId;
            this.StartTime = startTime;
        }
    }

    /// <summary>
    /// The UI program's pid file (process id and start time) and the programs it starts.
    /// </summary>
    public class ProcessUtil
    {
        private const string UI_PID_FILE_NAME = "pelmerel.pid";

        public static string UiAppPidFileName
        {
            get { return Path.Combine(AppDirectoryManager.Instance.HomeDir, UI_PID_FILE_NAME); }
        }

        public static void CreateUiAppPidFile(PidInfo pidInfo)
        {
            File.WriteAllText(UiAppPidFileName, pidInfo.ProcessId + Environment.NewLine + pidInfo.StartTime.Ticks);
        }

        /// <summary>
        /// Returns null when there is no pid file or it can't be read.
        /// </summary>
        public static PidInfo GetUiAppPidFromFile()
        {
            try
            {
                if (!File.Exists(UiAppPidFileName)) return null;
                string[] lines = File.ReadAllLines(UiAppPidFileName);
                return new PidInfo(int.Parse(lines[0]), new DateTime(long.Parse(lines[1])));
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// True when a process with this id runs under this name and started at this time (to the
        /// second), so that a reused process id is not taken for the program.
        /// </summary>
        public static bool IsProgramAlreadyRunning(string processName, int processId, DateTime startTime)
        {
            try
            {
                Process process = Process.GetProcessById(processId);
                if (process.HasExited) return false;
                if (!String.Equals(process.ProcessName, processName, StringComparison.OrdinalIgnoreCase)
                    && !RunsProgram(processId, processName)) return false;
                return Math.Abs((process.StartTime - startTime).TotalSeconds) < 1;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Under Mono another process's name is the runtime's (mono-sgen); the program it runs is
        /// one of its command line arguments.
        /// </summary>
        private static bool RunsProgram(int processId, string processName)
        {
            string cmdline = "/proc/" + processId + "/cmdline";
            return File.Exists(cmdline) && File.ReadAllText(cmdline).Split('\0')
                .Any(arg => String.Equals(Path.GetFileNameWithoutExtension(arg), processName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Starts the program and gives it up to waitSeconds to come up before returning.
        /// </summary>
        public static Process StartProgram(string exePath, int waitSeconds)
        {
            Process process = Process.Start(new ProcessStartInfo(exePath) { WorkingDirectory = Path.GetDirectoryName(exePath) });
            if (process != null) process.WaitForExit(waitSeconds * 1000);
            return process;
        }
    }
}
