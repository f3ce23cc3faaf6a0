/*
 * Sets up log4net in code, once per process: a date-rolling file appender in the application's log
 * folder, root level Debug, and slf4net routed to log4net through SimpleFactoryResolver.
 */
using Evdevio.Global;
using System;
using System.Configuration;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using log4net.Layout;
using log4net.Repository;

namespace Evdevio.Logger
{
    public class Log4NetInitializer
    {
        private static bool bInit = false;
        private static Object initLock = new Object();

        public static void init()
        {
            // Double-checked flag: the outer test skips the lock after setup, and the inner one
            // keeps concurrent callers from adding a second appender; bInit is set last, so it
            // stays false if setup throws.
            if (!bInit)
            {
                lock (initLock)
                {
                    if (!bInit)
                    {
                        string progName = ConfigurationManager.AppSettings["progname"];
                        // progname "Server" gives evdevio_server.log; an unset or empty value
                        // gives evdevio_debug.log.
                        if (String.IsNullOrEmpty(progName)) progName = "debug";


                        Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();

                        PatternLayout patternLayout = new PatternLayout();
                        patternLayout.ConversionPattern = "%date [%thread] %level %logger - %message%newline";
                        // log4net layouts and appenders apply their property values only when
                        // ActivateOptions runs, so it comes after the setters.
                        patternLayout.ActivateOptions();

                        RollingFileAppender roller = new RollingFileAppender();
                        roller.AppendToFile = true;

                        string logFileName = "evdevio_" + progName.ToLower() + ".log";
                        roller.File = Path.Combine(AppDirectoryManager.Instance.LogDir, logFileName);
                        roller.Layout = patternLayout;
                        roller.RollingStyle = RollingFileAppender.RollingMode.Date;
                        // Rolled files get the date formatted with ".ddd", the abbreviated weekday
                        // name, as a suffix, while StaticLogFileName keeps current writes in the
                        // base file name.
                        roller.DatePattern = ".ddd";
                        roller.StaticLogFileName = true;
                        roller.ActivateOptions();
                        hierarchy.Root.AddAppender(roller);

                        hierarchy.Root.Level = log4net.Core.Level.Debug;
                        hierarchy.Configured = true;

                        slf4net.LoggerFactory.SetFactoryResolver(new SimpleFactoryResolver(new slf4net.log4net.Log4netLoggerFactory()));

                        bInit = true;
                    }
                }
            }
        }
    }

    public class SimpleFactoryResolver : slf4net.IFactoryResolver
    {
        slf4net.ILoggerFactory _factory;

        public SimpleFactoryResolver(slf4net.ILoggerFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// Returns the factory passed to the constructor, the same one on every call.
        /// </summary>
        public slf4net.ILoggerFactory GetFactory()
        {
            return _factory;
        }
    }
}
