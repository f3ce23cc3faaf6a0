using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Evdevio.Config;
using Evdevio.Data.Server;
using Evdevio.Data.Worker;
using Evdevio.Entity;
using Evdevio.Global;
using Evdevio.Message.Service;
using Xunit;

namespace Evdevio.Tests
{
    /// <summary>
    /// The programs' home under Mono is fixed (/usr/share/pelmerel): the tests write a config whose
    /// main data PC is this machine and run the data server on a fresh SQLite file.
    /// </summary>
    public static class TestHome
    {
        private static readonly object sync = new object();
        private static DataInterfaceServer server;

        public static void WriteConfig()
        {
            // The pharmacy of the stand-in's sample data file.
            HNSubscriptionInfo subscription = new HNSubscriptionInfo
            {
                PharmacyName = "하나약국", LoginId = "hnpharm01", ServiceId = "1001",
                LoginPassword = Evdevio.Encrypt.PasswordEncryptor.EncryptPassword("hnpharm01", "1001", "pharm#2024")
            };
            HNServiceSetting setting = new HNServiceSetting
            {
                MainDataPc = new Computer("main-pc", "127.0.0.1"), AvailableServices = new[] { "DTS_ENVL", "DTS_A4", "HNS_A4" },
                PrintPaperSize = "A4", PrintOutputType = "PAPR", SinglePagePrinting = "N", ServiceRecordStoreDays = 30, NoticeRecordStoreDays = 30
            };
            Assert.True(HNConfigManager.Instance.UpdateAll(new HNServiceConfig(subscription, setting, new List<PricePlanProduct>())));
        }

        public static void FreshDatabase()
        {
            File.Delete(GlobalProperty.GetDefaultDbFilename());
            new DbFileChecker().Work();
            new SchemaChecker().Work();
        }

        private static bool standInStarted;

        /// <summary>The stand-in's copy of its data file, written back after every request.</summary>
        public static string StandInStateFile { get; private set; }

        /// <summary>
        /// Starts the stand-in service server (stubs/ServiceServer) on 127.0.0.1:18080, the address
        /// the test config names, on a fresh copy of its sample data file.
        /// </summary>
        public static void StartStandIn()
        {
            lock (sync)
            {
                if (standInStarted) return;
                string dir = Path.Combine(Path.GetTempPath(), "standin-" + System.Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                string baseDir = System.AppDomain.CurrentDomain.BaseDirectory;
                File.Copy(Path.Combine(baseDir, "data", "service_state.json"), Path.Combine(dir, "service_state.json"));
                Directory.CreateDirectory(Path.Combine(dir, "files"));
                foreach (string file in Directory.GetFiles(Path.Combine(baseDir, "data", "files")))
                    File.Copy(file, Path.Combine(dir, "files", Path.GetFileName(file)));
                StandInStateFile = Path.Combine(dir, "service_state.json");
                Thread server = new Thread(() => Evdevio.Stubs.ServiceServer.Program.Main(new[] { "18080", StandInStateFile }));
                server.IsBackground = true;
                server.Start();
                for (int i = 0; i < 50; i++)
                {
                    try { using (new TcpClient("127.0.0.1", 18080)) break; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
                standInStarted = true;
            }
        }

        /// <summary>
        /// Keeps the printer busy for the rest of the run. The A4 guides are printed through a
        /// WebBrowser, which Mono can't render: a print thread would spin on a message loop beside the
        /// tests' windows, so it waits for the printer instead (the answer does not wait for it).
        /// </summary>
        public static void KeepPrinterBusy()
        {
            new Semaphore(1, 1, "printerLock").WaitOne(0);
        }

        private static Evdevio.Proxy.Server.ServiceProxyServer proxy;

        /// <summary>Starts pelmerel's proxy (TCP 10554) for the whole run, as PharmServiceUiContext does.</summary>
        public static void StartProxy()
        {
            lock (sync)
            {
                if (proxy != null) return;
                proxy = new Evdevio.Proxy.Server.ServiceProxyServer();
                proxy.StartService();
                for (int i = 0; i < 50; i++)
                {
                    try { using (new TcpClient("127.0.0.1", GlobalProperty.ProxyServerPort)) return; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
            }
        }

        /// <summary>Starts one data server for the whole run, on a fresh database.</summary>
        public static void StartDataServer()
        {
            lock (sync)
            {
                WriteConfig();
                if (server != null) return;
                FreshDatabase();
                server = new DataInterfaceServer();
                server.StartService();
                for (int i = 0; i < 50; i++)
                {
                    try { using (new TcpClient("127.0.0.1", GlobalProperty.DataServerPort)) return; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
            }
        }
    }
}
