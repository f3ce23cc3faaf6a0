/*
 * Base for managers run through Execute, which calls BeforeExecute, DoExecute and AfterExecute in
 * that order; the base BeforeExecute sets IsReady to true.
 */
using slf4net;

namespace Evdevio.Manager
{
    public abstract class BaseManager
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(BaseManager));

        protected abstract void DoExecute();

        public bool IsReady { get; set; }

        /// <summary>
        /// An override that skips base.BeforeExecute must set IsReady itself.
        /// </summary>
        protected virtual void BeforeExecute()
        {
            _logger.Trace("Before Execute");
            IsReady = true;
        }

        protected virtual void AfterExecute()
        {
            _logger.Trace("After Work");
        }

        /// <summary>
        /// If DoExecute throws, AfterExecute is not called.
        /// </summary>
        public void Execute()
        {
            BeforeExecute();
            DoExecute();
            AfterExecute();
        }

        public virtual void Stop()
        {
            _logger.Trace("Stop Execute");
        }

        public virtual void Restart()
        {
            _logger.Trace("Restart Execute");
        }
    }
}
