/*
 * Checks that the UI pid file identifies a running program by process id, start time and name
 * together: a second process's id and start time are written to and read back from the pid file,
 * then the running check is tried with matching and mismatched values before and after that
 * process exits.
 */
using System;
using System.Diagnostics;
using System.IO;
using Evdevio.Util;
using Xunit;

namespace Evdevio.Tests
{
    [Collection("ports")]
    public class ProcessUtilTests
    {
        [Fact]
        public void PidFileTellsARunningCopyFromAReusedProcessId()
        {
            // A second program runs in its own process (the stand-in server, on a port of its own).
            string state = Path.GetTempFileName();
            // The server writes to this temp copy, so the shared sample file stays unchanged.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "service_state.json"), state, true);
            Process other = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServiceServer.exe"), "18099 " + state) { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                ProcessUtil.CreateUiAppPidFile(new PidInfo(other.Id, other.StartTime));
                PidInfo pidInfo = ProcessUtil.GetUiAppPidFromFile();

                Assert.True(ProcessUtil.IsProgramAlreadyRunning("ServiceServer", pidInfo.ProcessId, pidInfo.StartTime));
                // The same id with another start time must not count as running.
                Assert.False(ProcessUtil.IsProgramAlreadyRunning("ServiceServer", pidInfo.ProcessId, pidInfo.StartTime.AddMinutes(-5)));
                Assert.False(ProcessUtil.IsProgramAlreadyRunning("pelmerel", pidInfo.ProcessId, pidInfo.StartTime));
                other.Kill();
                other.WaitForExit();
                Assert.False(ProcessUtil.IsProgramAlreadyRunning("ServiceServer", pidInfo.ProcessId, pidInfo.StartTime));
            }
            finally
            {
                // Covers a failed assertion before the kill.
                if (!other.HasExited) other.Kill();
                File.Delete(ProcessUtil.UiAppPidFileName);
                File.Delete(state);
            }
        }
    }
}
