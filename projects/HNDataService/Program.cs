using System;
using System.Threading;
using Evdevio.Data.Manager;
using Evdevio.Logger;

namespace Evdevio
{
    /// <summary>
    /// HNDataService 실행 메인 클래스: serves the data requests on TCP until Ctrl+C or the end of the process.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            Log4NetInitializer.init();

            DataServiceManager manager = new DataServiceManager();
            manager.Execute();

            ManualResetEvent stopEvent = new ManualResetEvent(false);
            Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
            {
                e.Cancel = true;
                stopEvent.Set();
            };
            AppDomain.CurrentDomain.ProcessExit += delegate { stopEvent.Set(); };
            stopEvent.WaitOne();

            manager.Stop();
        }
    }
}
