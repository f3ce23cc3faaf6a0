/*
 * Finds, queries, starts and stops Windows services by exact service name.
 */
using System;
using System.Linq;
using System.ServiceProcess;

namespace Evdevio.Util
{
    public class WinServicesUtil
    {
        public static ServiceController GetService(String serviceName)
        {
            // Case-sensitive match on ServiceName across all installed services; null when none
            // matches, which the other methods treat as not installed.
            return ServiceController.GetServices().FirstOrDefault(a => a.ServiceName.Equals(serviceName));
        }

        public static bool IsServiceRunning(String serviceName)
        {
            ServiceControllerStatus serviceCtrlSt;

            uint daleyCount = 0;
            // Polls up to 30 times with a 100 ms pause each (about 3 s), fetching a fresh
            // controller every time, and stops early at Stopped or Running; a service still
            // pending after that counts as not running. Example: StartPending for 1.5 s, then
            // Running, returns true after about 15 polls.
            do
            {
                ServiceController serviceCtrl = WinServicesUtil.GetService(serviceName);
                if (serviceCtrl == null)
                {
                    return false;
                }

                System.Threading.Thread.Sleep(100);

                serviceCtrlSt = serviceCtrl.Status;
                if (serviceCtrlSt == ServiceControllerStatus.Stopped
                        || serviceCtrlSt == ServiceControllerStatus.Running)
                {
                    break;
                }
            } while (++daleyCount < 30);

            return (serviceCtrlSt == ServiceControllerStatus.Running);
        }

        public static bool IsServiceInstalled(String serviceName)
        {
            ServiceController serviceCtrl = WinServicesUtil.GetService(serviceName);
            return (serviceCtrl != null);
        }

        public static void StartService(String serviceName)
        {
            ServiceController serviceCtrl = WinServicesUtil.GetService(serviceName);
            if (serviceCtrl == null) return;

            serviceCtrl.Start();
            // WaitForStatus throws System.ServiceProcess.TimeoutException if Running is not
            // reached within 30 s; Start itself throws InvalidOperationException if the service
            // cannot be started.
            serviceCtrl.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
        }

        public static void StopService(String serviceName)
        {
            ServiceController serviceCtrl = WinServicesUtil.GetService(serviceName);
            if (serviceCtrl == null) return;

            serviceCtrl.Stop();
            serviceCtrl.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
        }

    }
}
