/*
 * Checks that a notice reaches the internal message listener in two phases. First a UDP socket
 * holds the message port so the listener cannot bind, and only the log text appended by this run
 * is searched for the bind error. Then a listener on the free port receives a broadcast
 * data-PC-change notice, and its report ID, notice type and text are compared.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Evdevio.Config;
using Evdevio.Global;
using Evdevio.Logger;
using Evdevio.Message.Internal;
using Evdevio.Message.Server;
using Xunit;

namespace Evdevio.Tests
{
    [Collection("ports")]
    public class NoticeBroadcastTests
    {
        [Fact]
        public void ANoticeReachesTheListenerAtTheConfiguredAddress()
        {
            TestHome.WriteConfig();

            // With the port held by another program, the listener's failure is logged, not left
            // unhandled to end the process (the test host keeps living after one).
            Log4NetInitializer.init();
            string log = Path.Combine(AppDirectoryManager.Instance.LogDir, "evdevio_test.log");
            // Only what this run appends is read: an earlier run's failure stays in the file.
            long logged = File.Exists(log) ? new FileInfo(log).Length : 0;
            using (Socket holder = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                // With address reuse off, the listener's own bind on this port fails with the
                // address-in-use error that the log check expects.
                holder.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, false);
                holder.Bind(new IPEndPoint(IPAddress.Any, GlobalProperty.InternalMessagePort));
                InternalMessageDeliver blocked = new InternalMessageDeliver();
                blocked.StartService();
                Thread.Sleep(500);
                blocked.StopService();
            }
            using (FileStream stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                stream.Seek(logged, SeekOrigin.Begin);
                Assert.Contains("Address already in use", reader.ReadToEnd());
            }

            InternalMessage received = null;
            ManualResetEvent arrived = new ManualResetEvent(false);
            InternalMessageDeliver deliver = new InternalMessageDeliver();
            // The handler stores the message and sets the event, so the test thread can wait for
            // delivery with a timeout.
            deliver.MessageHandlerDelegate += message => { received = message; arrived.Set(); };
            deliver.StartService();
            try
            {
                // A UDP datagram sent before the listener binds is lost, so the broadcast waits
                // briefly.
                Thread.Sleep(200);
                HNConfigManager.broadcastChangeDataPcNotice("약국 주 데이터 PC가 바뀌었습니다.");
                Assert.True(arrived.WaitOne(5000));
                Assert.EndsWith(InternalMessage.MSG_ID_RPT_PHM_NTC, received.MessageHeader.MessageId);
                PharmInternalNoticeMsg notice = (PharmInternalNoticeMsg)received.MessageBody;
                Assert.Equal(PharmInternalNoticeType.NTC_TP_DBH, notice.NoticeType);
                Assert.Equal("약국 주 데이터 PC가 바뀌었습니다.", notice.NoticeContent);
            }
            finally
            {
                // Stopping in finally frees the port for other tests in the "ports" collection
                // even when an assertion fails.
                deliver.StopService();
            }
        }
    }
}
