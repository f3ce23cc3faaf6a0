/*
 * Checks for software updates on a BackgroundWorker. The worker gathers installed versions into
 * the shared ManagingAssemblyInfoHolder table and asks UpdateCheckManager to compare them, using
 * the subscription's service id. It then returns the UpdateSummary as the worker result. On
 * completion the summary goes to SoftwareUpdateChecked, if set, and errors or cancellation are
 * only logged. Each StartCheckUpdate call creates a new worker.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Evdevio.Update.Manager;
using slf4net;
using Evdevio.Config;
using Evdevio.Update.Assem;

namespace Evdevio.Update
{
    class UpdateManager
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(UpdateManager));

        private BackgroundWorker bgWorker;

        public delegate void CheckSoftwareUpdate(UpdateSummary updateSummary);
        //전체 소프트웨어 버전 확인 완료 이벤트 핸들러
        public CheckSoftwareUpdate SoftwareUpdateChecked;

        public void StartCheckUpdate()
        {
            bgWorker = new BackgroundWorker();
            //갱신파일 체크
            bgWorker.DoWork += BgWorker_DoWork;
            //갱신파일 체크 완료
            bgWorker.RunWorkerCompleted += BgWorker_RunWorkerCompleted;

            bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 갱신파일 체크 수행 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //실행중인 프로그램들의 버전 정보 수집
            ManagingAssemblyInfoHolder.Instance.GatheringProgramVersionInfo();

            UpdateCheckManager updateCheckManager =
                new UpdateCheckManager(HNConfigManager.Instance.GetSubscriptionInfo().ServiceId,
                    ManagingAssemblyInfoHolder.Instance.ManagingAssemblyInfos);
            // Errors from Execute are caught here, so e.Result stays null and no event is raised.
            // Errors from gathering versions or reading the configuration happen outside this try
            // and reach e.Error instead.
            try
            {
                updateCheckManager.Execute();
                e.Result = updateCheckManager.UpdateSummary;
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "소프트웨어 업데이트 확인중 에러 발생");
            }

        }

        /// <summary>
        /// 갱신파일 체크 완료 핸들러
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            if (e.Error != null)
            {
                _logger.Error(e.Error, "소프트웨어 업데이트 확인중 에러 발생");
                return;
            }
            if (e.Cancelled)
            {
                _logger.Info("소프트웨어 업데이트 확인 백그라운드 쓰레드 취소됨.");
                return;
            }
            // BackgroundWorker raises RunWorkerCompleted through the synchronization context of
            // the thread that started it, so a start from the WinForms UI thread lets subscribers
            // touch controls directly.
            if (SoftwareUpdateChecked != null && e.Result != null)
            {
                //메인 쓰레드로 이벤트 전달 (invoke 사용 X)
                SoftwareUpdateChecked(e.Result as UpdateSummary);
            }
        }
        
    }

    public class UpdateSummary
    {
        /// <summary>
        /// Starts as an empty list, so a partial update with no entries downloads nothing and still
        /// counts as a successful download.
        /// </summary>
        public List<ManagingAssemblyInfo> UpdateAssemblyInfos { get; set; } = new List<ManagingAssemblyInfo>();
        /// <summary>
        /// This is a public field, unlike the other members. DoingUpdateManager downloads only this
        /// entry for a WHOLE update and always installs from its DownloadAssemblyPath.
        /// </summary>
        public ManagingAssemblyInfo SetupAssemblyInfo;
        public bool HasUpdate { get; set; }
        public string UpdateType { get; set; }
        public string UpdateDetails { get; set; }
    }
}
