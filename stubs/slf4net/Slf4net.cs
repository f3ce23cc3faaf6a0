// Stand-in for the slf4net logging facade, which no registry here serves.
// Only the members the project calls; every call is handed on to log4net.
using System;

namespace slf4net
{
    public interface ILogger
    {
        void Trace(string format, params object[] args);
        void Trace(Exception exception, string format, params object[] args);
        void Debug(string format, params object[] args);
        void Debug(Exception exception, string format, params object[] args);
        void Info(string format, params object[] args);
        void Info(Exception exception, string format, params object[] args);
        void Warn(string format, params object[] args);
        void Warn(Exception exception, string format, params object[] args);
        void Error(string format, params object[] args);
        void Error(Exception exception, string format, params object[] args);
    }

    public interface ILoggerFactory
    {
        ILogger GetLogger(string name);
    }

    public interface IFactoryResolver
    {
        ILoggerFactory GetFactory();
    }

    public static class LoggerFactory
    {
        private static IFactoryResolver _resolver;

        public static void SetFactoryResolver(IFactoryResolver resolver)
        {
            _resolver = resolver;
        }

        public static ILogger GetLogger(Type type)
        {
            return new DeferredLogger(type.FullName);
        }

        // The loggers are made in static fields before the resolver is set, so each one asks at its first call.
        private class DeferredLogger : ILogger
        {
            private readonly string _name;
            private ILogger _target;

            public DeferredLogger(string name) { _name = name; }

            private ILogger Target
            {
                get
                {
                    if (_target == null && _resolver != null) _target = _resolver.GetFactory().GetLogger(_name);
                    return _target ?? NullLogger;
                }
            }

            public void Trace(string format, params object[] args) { Target.Trace(format, args); }
            public void Trace(Exception exception, string format, params object[] args) { Target.Trace(exception, format, args); }
            public void Debug(string format, params object[] args) { Target.Debug(format, args); }
            public void Debug(Exception exception, string format, params object[] args) { Target.Debug(exception, format, args); }
            public void Info(string format, params object[] args) { Target.Info(format, args); }
            public void Info(Exception exception, string format, params object[] args) { Target.Info(exception, format, args); }
            public void Warn(string format, params object[] args) { Target.Warn(format, args); }
            public void Warn(Exception exception, string format, params object[] args) { Target.Warn(exception, format, args); }
            public void Error(string format, params object[] args) { Target.Error(format, args); }
            public void Error(Exception exception, string format, params object[] args) { Target.Error(exception, format, args); }
        }

        private static readonly ILogger NullLogger = new log4net.Log4netLogger(global::log4net.LogManager.GetLogger("null"), false);
    }
}

namespace slf4net.log4net
{
    using global::log4net;
    using Level = global::log4net.Core.Level;
    using ILogger = global::slf4net.ILogger;

    public class Log4netLoggerFactory : ILoggerFactory
    {
        public ILogger GetLogger(string name)
        {
            return new Log4netLogger(LogManager.GetLogger(name), true);
        }
    }

    internal class Log4netLogger : ILogger
    {
        private readonly ILog _log;
        private readonly bool _enabled;

        public Log4netLogger(ILog log, bool enabled)
        {
            _log = log;
            _enabled = enabled;
        }

        private void Write(Level level, Exception exception, string format, object[] args)
        {
            if (!_enabled || !_log.Logger.IsEnabledFor(level)) return;
            string text = (args == null || args.Length == 0) ? format : string.Format(format, args);
            _log.Logger.Log(typeof(Log4netLogger), level, text, exception);
        }

        public void Trace(string format, params object[] args) { Write(Level.Trace, null, format, args); }
        public void Trace(Exception exception, string format, params object[] args) { Write(Level.Trace, exception, format, args); }
        public void Debug(string format, params object[] args) { Write(Level.Debug, null, format, args); }
        public void Debug(Exception exception, string format, params object[] args) { Write(Level.Debug, exception, format, args); }
        public void Info(string format, params object[] args) { Write(Level.Info, null, format, args); }
        public void Info(Exception exception, string format, params object[] args) { Write(Level.Info, exception, format, args); }
        public void Warn(string format, params object[] args) { Write(Level.Warn, null, format, args); }
        public void Warn(Exception exception, string format, params object[] args) { Write(Level.Warn, exception, format, args); }
        public void Error(string format, params object[] args) { Write(Level.Error, null, format, args); }
        public void Error(Exception exception, string format, params object[] args) { Write(Level.Error, exception, format, args); }
    }
}
