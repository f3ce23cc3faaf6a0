using System.Diagnostics;
using Evdevio.Util;
using Xunit;

namespace Evdevio.Tests
{
    public class ProcessUtilTests
    {
        [Fact]
        public void PidFileTellsARunningCopyFromAReusedProcessId()
        {
            Process self = Process.GetCurrentProcess();
            ProcessUtil.CreateUiAppPidFile(new PidInfo(self.Id, self.StartTime));
            PidInfo pidInfo = ProcessUtil.GetUiAppPidFromFile();

            Assert.True(ProcessUtil.IsProgramAlreadyRunning(self.ProcessName, pidInfo.ProcessId, pidInfo.StartTime));
            Assert.False(ProcessUtil.IsProgramAlreadyRunning(self.ProcessName, pidInfo.ProcessId, pidInfo.StartTime.AddMinutes(-5)));
            Assert.False(ProcessUtil.IsProgramAlreadyRunning("another-program", pidInfo.ProcessId, pidInfo.StartTime));
            System.IO.File.Delete(ProcessUtil.UiAppPidFileName);
        }
    }
}
