/*
 * Prepares and runs the data service. Before execution it runs the DbFileChecker and SchemaChecker
 * workers, schedules the daily file-transfer job and builds the interface server. Execution then
 * starts that server, and stopping shuts it down.
 */
using Evdevio.Manager;
using slf4net;
using System;
using Evdevio.Data.Worker;
using Evdevio.Data.Server;
using Evdevio.Worker;
using Evdevio.Transfer.Worker;

namespace Evdevio.Data.Manager
{
    public class DataServiceManager : BaseManager
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(DataServiceManager));

        /// <summary>
        /// Assigned only in BeforeExecute, so DoExecute and Stop rely on that step having run
        /// first.
        /// </summary>
        public DataInterfaceServer server;
        
        protected override void BeforeExecute()
        {
            base.BeforeExecute();

            _logger.Info("==============================================");
            _logger.Info("PELMEREL Data Management Program Start");
            _logger.Info("==============================================");

            // A failure in any step is logged and not rethrown, and the steps after the failing
            // one are skipped.
            try
            {
                new DbFileChecker().Work();
                new SchemaChecker().Work();

                new FileTransferWorker().Work();

                server = new DataInterfaceServer();
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[BeforeExecute] 서비스 처리 준비전 에러 발생.");
            }
        }

        protected override void DoExecute()
        {
            server.StartService();
        }

        public override void Stop()
        {
            base.Stop();

            server.StopService();
        }
    }
}
