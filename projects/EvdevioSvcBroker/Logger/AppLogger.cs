using System;
using System.IO;
using System.Globalization;


namespace Evdevio.Logger
{
    /// <summary>
    /// 시스템 로깅 처리 모듈
    /// </summary>
    public class AppLogger
    {
        /// <summary>
        /// 애플리케이션 Home 커먼 디렉토리 이름
        /// </summary>
        private static string APP_HOME_DIR_NAME = "pelmerel";

        /// <summary>
        /// 로그 파일이 위치할 디렉토리 이름
        /// </summary>
        private static string LOG_DIR_NAME = "log";

        /// <summary>
        /// 특정 조건에 맞으면 로그를 기록한다.
        /// </summary>
        /// <param name="condition">조건</param>
        /// <param name="msg">로깅할 메시지</param>
        public static void WriteLineIf(bool condition, string msg)
        {
            if (condition)
            {
                WriteLine(msg);
            }
        }

        /// <summary>
        /// 지정한 문자열을 개행을 포함하여 로그에 기록한다.
        /// </summary>
        /// <param name="msg">기록할 문자열</param>
        public static void WriteLine(string msg)
        {
            // Day names are taken from the fixed en-US culture, so file names are always
            // evdevio_debug_Mon.log through evdevio_debug_Sun.log, whatever the machine locale.
            CultureInfo cInfo = new CultureInfo("en-US");
            string dayOfWeek = DateTime.Now.ToString("ddd", cInfo);
            DateTime dt = DateTime.Now;
            string timeStr = dt.ToString("yyyy/MM/dd HH:mm:ss.fff");
            string logFile = Path.Combine(locateLogDirectory(), "evdevio_debug_" + dayOfWeek + ".log");

            // This makes the log rotate weekly. A weekday's file that was last written on an
            // earlier date is deleted, so at most seven daily files exist.
            if (File.Exists(logFile))
            {
                DateTime modiDt = File.GetLastWriteTime(logFile);
                if (dt.Year != modiDt.Year || dt.Month != modiDt.Month || dt.Day != modiDt.Day)
                {
                    File.Delete(logFile);
                }
            }

            string realMsg = "[" + timeStr + "]" + msg + "\r\n";

            try
            {
                // Logging failures are written only to the console and never reach the caller.
                File.AppendAllText(logFile, realMsg);
            }
            catch (Exception e)
            {
                Console.WriteLine("AppLogger Exception " + e.ToString());
            }
        }

        /// <summary>
        /// 로그가 기록될 디렉토리를 확보한다.
        /// </summary>
        /// <returns></returns>
        private static string locateLogDirectory()
        {
            // Returns "" if the directories cannot be created. The log path then becomes just the
            // file name, resolved against the current directory.
            string appHome = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), APP_HOME_DIR_NAME);
            string logDir = "";

            try {
            if (!Directory.Exists(appHome))
            {
                Directory.CreateDirectory(appHome);
            }

                logDir = Path.Combine(appHome, LOG_DIR_NAME);

            if (!Directory.Exists(logDir))
            {
                    Directory.CreateDirectory(logDir);
            }
            }
            catch (IOException e)
            {
                Console.WriteLine("애플리케이션 홈 디렉토리 생성중 IO Exception 발생\r\n" + e.StackTrace);
            }
            catch (UnauthorizedAccessException e)
            {
                Console.WriteLine("애플리케이션 홈 디렉토리 생성중 권한 부족으로 Exception 발생\r\n" + e.StackTrace);
            }

            return logDir;
        }
    }
}
