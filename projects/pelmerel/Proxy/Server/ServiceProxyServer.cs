/*
 * Runs a TCP listener on the configured proxy port and answers each decoded proxy request. The
 * server's handler factory builds connection handlers that use this object as their input handler.
 * HandleInput runs HNServiceManager on the request's prescription and drug texts, then sends the
 * JSON result back behind an 8-digit length prefix. StartService must be called after construction
 * to begin listening.
 */
using Evdevio.Global;
using Evdevio.Manager.Service;
using Evdevio.Proxy.Message;
using Evdevio.Net.Handler;
using Evdevio.Net.Tcp;
using slf4net;

namespace Evdevio.Proxy.Server
{
    public class ServiceProxyServer : ISocketInputHandler
    {
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(ServiceProxyServer));
        private AsyncTcpServer asyncTcpServer;


        public ServiceProxyServer()
        {
            asyncTcpServer = new AsyncTcpServer(GlobalProperty.ProxyServerPort, this,
                new global::Evdevio.Proxy.Handler.ServiceProxyMessageHandlerFactory(this));
        }

        public void StartService()
        {
            _logger.Trace("StartService");
            asyncTcpServer.StartListen();
        }

        public void StopService()
        {
            _logger.Trace("StopService");
            if (asyncTcpServer != null)
            {
                asyncTcpServer.StopListen();
            }
        }

        //클라이언트 요청 처리
        public void HandleInput(ISocketEventHandler handler, object message)
        {
            _logger.Trace("HandleInput");
            //proxy로 부터 pelmerel 서버 API호출 요청 받기..
            ProxyServiceMessage reqMsg = (ProxyServiceMessage)message;

            //헬스내비 서버에 처방전정보 및 조회결과 전송
            handleRequestPelmerelService(handler, reqMsg);
        }

        private void handleRequestPelmerelService(ISocketEventHandler handler, ProxyServiceMessage reqMsg)
        {
            try
            {
                HNServiceManager hnServiceManager = new HNServiceManager(reqMsg.Prescription,
                    reqMsg.PrescriptionDrugs);

                hnServiceManager.Execute();

                byte[] completeMessageByte = System.Text.Encoding.UTF8.GetBytes(hnServiceManager.ResultJsonString);
                // The prefix counts itself as well as the body. Example: a 32-byte JSON body gives
                // "00000040" for the 40-byte frame, the same layout the assembler reads.
                string hnServerResult = (completeMessageByte.Length + 8).ToString("D" + 8);
                byte[] tmpServerResult = new byte[completeMessageByte.Length + 8];
                System.Buffer.BlockCopy(System.Text.Encoding.UTF8.GetBytes(hnServerResult), 0, tmpServerResult, 0, 8);
                System.Buffer.BlockCopy(completeMessageByte, 0, tmpServerResult, 8, completeMessageByte.Length);

                handler.Send(tmpServerResult);
            }
            catch (System.Exception e)
            {
                // On any failure the error is only logged and no reply frame is sent for this
                // request.
                _logger.Error(e, "[handleRequestPelmerelService]Message Sending Error");
            }
        }

    }
}
