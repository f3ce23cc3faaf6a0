/*
 * Schedules a daily job that fetches the database file from the main data PC and stages it beside
 * the local database, but only on a PC not configured as the main one. DoWork picks a random
 * first-run time between 17:20:00 and 17:58:58, today or tomorrow if that time has passed. It then
 * starts a timer that repeats every 24 hours and calls GetDataFileFromeMainPc.
 */
using Evdevio.Config;
using Evdevio.Data.Worker;
using Evdevio.Global;
using Evdevio.Transfer.Client;
using Evdevio.Transfer.Message;
using Evdevio.Worker;
using System;
using System.Linq;
using System.Threading;
using System.IO;


namespace Evdevio.Transfer.Worker
{
    class FileTransferWorker : BaseWorker
    {
        private const int MAX_TRY_COUNT = 3;
        private const int TRY_INTERVAL_SECS = 600;      // 600초
        /// <summary>
        /// This is the hour of the daily run; DoWork draws the minute from WORK_MIN up to 58.
        /// </summary>
        private const int WORK_HOUR = 17;
        private const int WORK_MIN = 20;
        /// <summary>
        /// Kept in a static field so the timer stays referenced and keeps firing after the worker is gone.
        /// </summary>
        private static Timer _timer;
        private int tryCount;

        /// <summary>
        /// The received file is never moved onto the live database file; it is staged as
        /// &lt;db&gt;.upd when it is larger than the local file, and as &lt;db&gt;.dbt otherwise.
        /// </summary>
        private void GetDataFileFromeMainPc(object stateInfo)
        {
            _logger.Info("메인 데이터 PC로부터 파일을 가져오는 타이머 쓰레드가 시작됨.");

            if (HNConfigManager.IsThisMainDataPc())
            {
                _logger.Info("이 PC가 메인 데이터 PC이므로 처리를 수행하지 않고, 종료함.");
                return;
            }

            FileTransferClient ftc = new FileTransferClient();
            try
            {
                FileTransferMessage rtnMessage = ftc.SendDataFileReqeust(HNConfigManager.Instance.GetServiceSetting().MainDataPc.PcIpAddress);
                if (rtnMessage == null)
                {
                    _logger.Error("Fail to Data file from {0}", HNConfigManager.Instance.GetServiceSetting().MainDataPc.PcIpAddress);
                    return;
                }

                _logger.Info("메인 데이터 PC로부터 파일 가져오기 성공: 파일명 - {0}, 파일크기 - {1}", rtnMessage.FileName, rtnMessage.FileSize);

                // 가져온 DB파일을 복사하고 .Upd 확장자로 이름을 변경함
                FileInfo defaultDbFileInfo = new FileInfo(GlobalProperty.GetDefaultDbFilename());
                // For example, a 10 MB local file and a 12 MB download gives .upd, while a
                // download of 10 MB or less gives .dbt. If the local database file is missing,
                // Length throws and the catch below logs it.
                if (defaultDbFileInfo.Length < rtnMessage.FileSize)     // 가져온 파일의 크기가 현재 파일보다 커야 업데이트함
                {
                    string updFilename = string.Format("{0}.upd", GlobalProperty.GetDefaultDbFilename());
                    if (File.Exists(updFilename))
                    {
                        File.Delete(updFilename);
                    }

                    // File.Move throws when the target already exists, which is why any earlier
                    // .upd is deleted first.
                    File.Move(rtnMessage.FileName, updFilename);

                    _logger.Info("메인 DB파일을 가져와 차기 기동시 변경할 수 있도록 저장함 - {0}", updFilename);

                }
                else
                {
                    _logger.Info("가져온 파일이 현재 있는 파일보다 사이즈가 같거나 작아서 확인이 필요하여 대체하지 않고 복사해 둠, this size: {0} - that size: {1}", 
                                 defaultDbFileInfo.Length, rtnMessage.FileSize);

                    string dbtFilename = string.Format("{0}.dbt", GlobalProperty.GetDefaultDbFilename());
                    if (File.Exists(dbtFilename))
                    {
                        File.Delete(dbtFilename);
                    }

                    File.Move(rtnMessage.FileName, dbtFilename);

                    _logger.Info("가져온 DB 파일 이름변경 저장 성공 - {0}", dbtFilename);
                }
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "메인데이터 PC로부터 DB 파일을 가져와 복사하는 중에 에러가 발생함.");
            }
        }

        protected override void DoWork()
        {
            #region 특정 시각부터 시작하는 타이머
            DateTime nowDt = DateTime.Now;

            Random random = new Random();
            // The upper bound of Random.Next is exclusive, so the minute falls in 20–58 and the
            // second in 0–58.
            int workMin = random.Next(WORK_MIN, 59);
            int workSec = random.Next(59);

            DateTime desireDt = new DateTime(nowDt.Year, nowDt.Month, nowDt.Day, WORK_HOUR, workMin, workSec, 0);
            TimeSpan span = desireDt - nowDt;

            // For example, at 17:40 with a drawn time of 17:31:05 the span is negative, so the
            // first run moves to 17:31:05 tomorrow.
            if (nowDt > desireDt || span <= TimeSpan.Zero)
            {
                _logger.Info("현재 시각이 이미 정해진 시간보다 커서 오늘 작업을 수행하지 않고, 내일 처음 수행할 수 있도록 설정함.");
                desireDt = desireDt.AddDays(1);
                span = desireDt - nowDt;
            }

            _logger.Info("처음 작업시작시각: {0}, 남은시간: {1}", desireDt, span);
            // The timer first fires after span and then once a day; its callback receives a null
            // state object.
            _timer = new System.Threading.Timer(new TimerCallback(GetDataFileFromeMainPc), null, span, new TimeSpan(1, 0, 0, 0));
            #endregion
        }
    }
}
