/*
 * Template for one unit of work: Work runs BeforeWork, DoWork and AfterWork in that order, and the
 * two hooks only write a trace log unless a subclass overrides them.
 */
using slf4net;

namespace Evdevio.Worker
{
    public abstract class BaseWorker
    {
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(BaseWorker));

        protected abstract void DoWork();

        protected virtual void BeforeWork()
        {
            _logger.Trace("Before Work");
        }

        protected virtual void AfterWork()
        {
            _logger.Trace("After Work");
        }

        public void Work()
        {
            BeforeWork();
            DoWork();
            AfterWork();
        }
    }
}
