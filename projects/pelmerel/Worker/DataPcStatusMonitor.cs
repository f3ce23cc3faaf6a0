using slf4net;
using System;
using System.Net.NetworkInformation;
using System.Timers;
using Evdevio.Types;

namespace Evdevio.Worker
{
    /// <summary>
    /// Data PC의 두 NIC Card에 대한 연결 상태를 정의
    /// </summary>
    public class DataPcStatus
    {
        /// <summary>
        /// 유선 NetHost 상태
        /// </summary>
        public NetHostStatus MainDataPcStatus { get; set; }

        /// <summary>
        /// 무선 NetHost 상태
        /// </summary>
        public NetHostStatus SubDataPcStatus { get; set; }
    }

    /// <summary>
    /// Data PC의 상태를 일정 주기로 확인한 후, 변경되는 경우 변경사항을 등록된
    /// 핸들러로 전달한다.
    /// </summary>
    public class DataPcStatusMonitor
    {
        /// <summary>
        /// Data PC의 상태를 전달하기 위한 파라메터용 델리게이드 정의
        /// </summary>
        /// <param name="dataPcStatus">Data PC 연결 상태</param>
        public delegate void DataPcStatusChange(DataPcStatus dataPcStatus);

        /// <summary>
        /// 최초 Ping 체크 주기 (단위:sec)
        /// </summary>
        const int INITIAL_PING_CHECK_INTERVAL = 10;

        /// <summary>
        /// 이벤트 체크 주기 (60초마다 확인)
        /// </summary>
        const int PING_CHECK_INTERVAL = 60;

        /// <summary>
        /// 타이머 주기. 1000 = 1초 마다 확인
        /// </summary>
        const double TIMER_INTERVAL = 1000.00;


        /// <summary>
        /// Data PC 정보 획득 주기. 이벤트 체크 10회 = 약 10분 마다 실행
        /// </summary>
        const int DATA_PC_QUERY_INTERVAL = 10;

        /// <summary>
        /// 로거
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(DataPcStatusMonitor));

        /// <summary>
        /// 이벤트 체크 주기. INITIAL_PING_CHECK_INTERVAL 초 마다 체크함
        /// </summary>
        private int interval = 50;

        /// <summary>
        /// Data PC 정보 획득 주기.
        /// </summary>
        private int dataPcQueryInterval = DATA_PC_QUERY_INTERVAL;

        /// <summary>
        /// Data PC 상태 정보
        /// </summary>
        private DataPcStatus _datePcStatus;

        /// <summary>
        /// Data PC 상태 체크 타이머
        /// </summary>
        private System.Timers.Timer _timer;

        /// <summary>
        /// 타이머 핸들러 실행 중 여부 (0: 대기, 1: 실행 중)
        /// </summary>
        private int _isChecking = 0;

        /// <summary>
        /// Data PC의 상태가 변경되는 경우 핸들러로 전달하기 위한 델리게이드
        /// </summary>
        public DataPcStatusChange DataPcStatusChangeDelegate { get; set; }

        /// <summary>
        /// Data PC 상태 변화 체크 타이머 시작
        /// </summary>
        public void Start()
        {
            // The stored status starts as Disconnect, so a first ping that succeeds counts as a
            // change and is reported.
            _datePcStatus = new DataPcStatus();
            // 프로그램 시작 시, Main Data PC 상태는 Disconnect로 전달되도록 한다.
            _datePcStatus.MainDataPcStatus = NetHostStatus.Disconnect;

            // The timer ticks every second. Actual checks are counted in ticks, not timed
            // separately.
            _timer = new System.Timers.Timer(TIMER_INTERVAL);
            _timer.Elapsed += new ElapsedEventHandler(netStatusCheckTimer_Elapsed);
            _timer.Start();

            _logger.Info("Data PC status check timer started...");
        }

        /// <summary>
        /// Data PC 상태 변화 체크 타이머 중지
        /// </summary>
        public void Stop()
        {
            _logger.Info("Data PC status check timer stopping...");
            _timer.Stop();
            _timer.Close();
            _logger.Info("Data PC status check timer stopped...");
        }

        /// <summary>
        /// 이벤트 체크 주기. PING_CHECK_INTERVAL 초 마다 체크함
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void netStatusCheckTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (System.Threading.Interlocked.CompareExchange(ref _isChecking, 1, 0) != 0)
            {
                return;
            }

            try
            {
                interval++;

                // With the counter starting at 50, the first check comes after about 11 ticks (51 to
                // 61). Later checks come every 61 ticks, since the counter resets to 0 and must exceed
                // 60.
                if (interval > PING_CHECK_INTERVAL)
                {
                    checkDataPcAlive();

                    interval = 0;
                }
            }
            finally
            {
                System.Threading.Interlocked.Exchange(ref _isChecking, 0);
            }
        }

        /// <summary>
        /// Data PC 상태 체크후, 상태 변화시 핸들러로 전달
        /// </summary>
        private void checkDataPcAlive()
        {
            _logger.Trace("[checkDataPcAlive]check Data PC to be alive");
            Data.DataClient client = new Data.DataClient();
            DataPcStatus dataPcStatus = new DataPcStatus();

            try
            {
                // Check, Main
                if (client.SendPingToMainPC())
                {
                    dataPcStatus.MainDataPcStatus = NetHostStatus.Connect;
                }
                else
                {
                    dataPcStatus.MainDataPcStatus = NetHostStatus.Disconnect;
                }
            }
            catch
            {
                dataPcStatus.MainDataPcStatus = NetHostStatus.Disconnect;
                _logger.Error("Main Data PC Ping 접속 실패");
            }

            // Only the main status is ever set on these objects, and the comparison uses
            // the main status only.
            if (this._datePcStatus.MainDataPcStatus != dataPcStatus.MainDataPcStatus)
            {
                if (DataPcStatusChangeDelegate != null)
                {
                    // Runs on a thread-pool thread from System.Timers.Timer, not the UI thread, so
                    // a handler that touches controls must marshal itself.
                    DataPcStatusChangeDelegate(dataPcStatus);
                }
                // Stored only on change, so the last reported status is what the next check is
                // compared against.
                _datePcStatus = dataPcStatus;
            }
            
            // Data PC IP가 등록이 되어 있지 않거나, 접속이 되지 않는 경우
            // 10분 간격으로 Data PC 정보 획득하기 시도
            dataPcQueryInterval++;
            // Runs only while the last reported state is Disconnect. The counter keeps rising on
            // connected checks, so the first check after a disconnect can query at once. Checks
            // come about a minute apart, so 10 means roughly every ten minutes.
            if ((_datePcStatus.MainDataPcStatus == NetHostStatus.Disconnect) && (dataPcQueryInterval > DATA_PC_QUERY_INTERVAL))
            {
                _logger.Info("Data PC 정보를 서버에서 가져오기 시도");
                // Reset before the request, so a failed query still waits the full count before
                // retrying.
                dataPcQueryInterval = 0;

                try
                {
                    // Step 1. pelletix 서비스 가입 정보 획득
                    Config.HNSubscriptionInfo subscriptionInfo = Config.HNConfigManager.Instance.GetSubscriptionInfo();

                    // Step 2. Call Web API to get Data PC information
                    Message.Service.PharmDataPcRequest request = new Message.Service.PharmDataPcRequest(Int32.Parse(subscriptionInfo.ServiceId), Encrypt.PasswordEncryptor.DecryptPassword(subscriptionInfo.LoginId, subscriptionInfo.ServiceId, subscriptionInfo.LoginPassword));

                    Message.Service.PharmDataPcResponse response = new Evdevio.Message.Agent.PharmHttpAgent().GetDataPcInfos(request);

                    // Data PC 정보가 전달된 경우
                    // 기존 Data PC 정보를 변경하기
                    Config.HNServiceSetting serviceConfig = Config.HNConfigManager.Instance.GetServiceSetting();
                    if (response.dataPcInfos != null && response.dataPcInfos.Count > 0)
                    {
                        bool isChanged = false;
                        Entity.Computer prevDataPc = null;

                        foreach (Message.Service.DataPcInfo dataPcInfo in response.dataPcInfos)
                        {
                            // Only main-type entries with a non-empty address that differs from
                            // the saved one are considered. All others are skipped.
                            if ((dataPcInfo.dataPcType == Evdevio.Types.DataPcTypes.MainDataPc) && (!string.IsNullOrEmpty(dataPcInfo.pcIpAddress)) && (!dataPcInfo.pcIpAddress.Equals(serviceConfig.MainDataPc.PcIpAddress)))
                            {
                                // IP가 변경되었을 경우
                                if (!string.IsNullOrEmpty(dataPcInfo.updateTime))
                                {
                                    // Times are compared as strings, so ordering is only right if
                                    // both values use the same sortable format. An empty saved
                                    // time always accepts the new entry.
                                    if ((string.IsNullOrEmpty(serviceConfig.MainDataPc.RegisterTime)) || (dataPcInfo.updateTime.CompareTo(serviceConfig.MainDataPc.RegisterTime) > 0))
                                    {
                                        prevDataPc = serviceConfig.MainDataPc;
                                        serviceConfig.MainDataPc = new Entity.Computer(dataPcInfo.pcMachineName, dataPcInfo.pcIpAddress, dataPcInfo.pcHashKey);
                                        serviceConfig.MainDataPc.RegisterTime = dataPcInfo.updateTime;

                                        isChanged = true;
                                    }
                                    else
                                    {
                                        // 동일한 IP이거나(변경 없음), 가지고 온 것이 최신 정보가 아님
                                    }
                                }
                                else
                                {
                                    // 가지고 온 것이 최신 정보가 아님
                                }
                            }
                        }

                        // Settings are written once after the loop. If several entries qualify,
                        // the last accepted one is saved and the first one logged as the previous
                        // PC is the original.
                        if (isChanged)
                        {
                            _logger.Info("데이터 PC 변경. 변경전: {0}, 변경후: {1}", prevDataPc.DisplayName, serviceConfig.MainDataPc.DisplayName);
                            Config.HNConfigManager.Instance.UpdateServiceSetting(serviceConfig);
                        }
                    }
                }
                catch (Exception.PharmWebException pwe)
                {
                    // The web exception is expected to carry an inner exception, whose message is
                    // what gets logged.
                    _logger.Error("pelletix 서버 연동에 오류가 발생함.\n" + pwe.InnerException.Message);                    
                }
                catch (System.Exception ex)
                {
                    _logger.Error("pelletix 서버 연동에 오류가 발생함." + ex.Message);
                }
            }
        }
    }
}
