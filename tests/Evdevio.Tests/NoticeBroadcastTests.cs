using System.Threading;
using Evdevio.Config;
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
            // The broadcast is sent to the address this config holds.
            TestHome.WriteConfig();
            InternalMessage received = null;
            ManualResetEvent arrived = new ManualResetEvent(false);
            InternalMessageDeliver deliver = new InternalMessageDeliver();
            // received is set before the event, so it is filled once WaitOne returns true.
            deliver.MessageHandlerDelegate += message => { received = message; arrived.Set(); };
            deliver.StartService();
            try
            {
                Thread.Sleep(200);
                HNConfigManager.broadcastChangeDataPcNotice("약국 주 데이터 PC가 바뀌었습니다.");
                Assert.True(arrived.WaitOne(5000));
                // The message id ends with the notice id, so only its end is compared.
                Assert.EndsWith(InternalMessage.MSG_ID_RPT_PHM_NTC, received.MessageHeader.MessageId);
                PharmInternalNoticeMsg notice = (PharmInternalNoticeMsg)received.MessageBody;
                Assert.Equal(PharmInternalNoticeType.NTC_TP_DBH, notice.NoticeType);
                Assert.Equal("약국 주 데이터 PC가 바뀌었습니다.", notice.NoticeContent);
            }
            finally
            {
                deliver.StopService();
            }
        }
    }
}
