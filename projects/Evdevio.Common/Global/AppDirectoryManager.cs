/*
 * Creates and exposes the application's folder tree under the machine-wide CommonApplicationData
 * folder: a "pelmerel" home holding log, config, data, record, seq, notice and cache folders, with
 * drug and pictogram folders inside cache. One lazily built instance does all the work in its
 * constructor, and other code, such as the logger setup and GlobalProperty, reads the path
 * properties through Instance. Each folder is created only if missing, so repeated runs leave
 * existing content alone.
 */
using System;
using System.IO;

namespace Evdevio.Global
{
    public class AppDirectoryManager
    {
        private const string APP_DIR_NAME        = "pelmerel";
        private const string LOG_DIR_NAME        = "log";
        private const string CACHE_DIR_NAME      = "cache";
        private const string CONFIG_DIR_NAME     = "config";
        private const string SEQ_DIR_NAME        = "seq";
        private const string PELMEREL_DIR_NAME = "content";
        private const string DRUG_IMG_DIR_NAME   = "drug";
        private const string PICTO_IMG_DIR_NAME  = "pictogram";
        private const string OUTPUT_DIR_NAME     = "output";
        private const string DATA_DIR_NAME       = "data";
        private const string RECORD_DIR_NAME     = "record";
        private const string NOTICE_DIR_NAME     = "notice";

        /// <summary>
        /// Always set, because it is assigned before the try block; the other paths are assigned
        /// inside it.
        /// </summary>
        public string HomeDir { get; private set; }

        /// <summary>
        /// Log4NetInitializer places the log file here.
        /// </summary>
        public string LogDir { get; private set; }

        public String CacheDir { get; private set; }

        public String DrugImageDir { get; private set; }

        public String PictoImageDir { get; private set; }

        public String OutputDir { get; private set; }

        public String ConfigDir { get; private set; }

        /// <summary>
        /// GlobalProperty.GetDefaultDbFilename places the database file here.
        /// </summary>
        public String DataDir { get; private set; }

        public String RecordDir { get; private set; }

        public String SequenceDir { get; private set; }
        
        public String NoticeDir { get; private set; }

        /// <summary>
        /// volatile makes a fully constructed object visible to threads that read it without taking
        /// the lock.
        /// </summary>
        private static volatile AppDirectoryManager instance;
        private static object initLock = new Object();

        /// <summary>
        /// Double-checked locking: the unlocked test skips the lock once the instance exists, and
        /// the second test inside the lock stops two racing threads from each building one. If the
        /// constructor throws something other than the two exceptions it catches, instance stays
        /// null and a later call tries again.
        /// </summary>
        public static AppDirectoryManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock(initLock)
                    {
                        if(instance == null)
                        {
                            instance = new AppDirectoryManager();
                        }
                    }
                }

                return instance;
            }
        }

        private AppDirectoryManager()
        {
            String specialFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            this.HomeDir = Path.Combine(specialFolder, APP_DIR_NAME);

            // When a step throws IOException or UnauthorizedAccessException, the steps after it
            // are skipped, their properties stay null, and the instance is still returned; a later
            // Path.Combine on such a null path throws ArgumentNullException.
            try
            {
                if (!System.IO.Directory.Exists(HomeDir))
                {
                    System.IO.Directory.CreateDirectory(HomeDir);
                }

                // log dir
                this.LogDir = System.IO.Path.Combine(HomeDir, LOG_DIR_NAME);
                if (!System.IO.Directory.Exists(LogDir))
                {
                    System.IO.Directory.CreateDirectory(LogDir);
                }

                // config dir
                this.ConfigDir = System.IO.Path.Combine(HomeDir, CONFIG_DIR_NAME);
                if (!System.IO.Directory.Exists(ConfigDir))
                {
                    System.IO.Directory.CreateDirectory(ConfigDir);
                }

                // data dir
                this.DataDir = System.IO.Path.Combine(HomeDir, DATA_DIR_NAME);
                if (!System.IO.Directory.Exists(DataDir))
                {
                    System.IO.Directory.CreateDirectory(DataDir);
                }

                //record dir
                this.RecordDir = Path.Combine(HomeDir, RECORD_DIR_NAME);
                if (!Directory.Exists(RecordDir))
                {
                    Directory.CreateDirectory(RecordDir);
                }

                //sequence dir
                this.SequenceDir = Path.Combine(HomeDir, SEQ_DIR_NAME);
                if (!Directory.Exists(SequenceDir))
                {
                    Directory.CreateDirectory(SequenceDir);
                }

                this.NoticeDir = Path.Combine(HomeDir, NOTICE_DIR_NAME);
                if (!Directory.Exists(NoticeDir))
                {
                    Directory.CreateDirectory(NoticeDir);
                }

                // image cache dir
                this.CacheDir = Path.Combine(HomeDir, CACHE_DIR_NAME);
                // CacheDir must be set and created before the drug and pictogram folders, which
                // are built inside it.
                if (!Directory.Exists(CacheDir))
                {
                    Directory.CreateDirectory(CacheDir);
                }

                // 약 이미지 캐시
                this.DrugImageDir = Path.Combine(CacheDir, DRUG_IMG_DIR_NAME);
                if (!Directory.Exists(DrugImageDir))
                {
                    Directory.CreateDirectory(DrugImageDir);
                }

                // 픽토 이미지 캐시
                this.PictoImageDir = Path.Combine(CacheDir, PICTO_IMG_DIR_NAME);
                if (!Directory.Exists(PictoImageDir))
                {
                    Directory.CreateDirectory(PictoImageDir);
                }
            }
            catch (System.IO.IOException ex)
            {
                System.Console.WriteLine("애플리케이션 홈 디렉토리 생성중 IO Exception 발생\r\n" + ex.StackTrace);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                System.Console.WriteLine("애플리케이션 홈 디렉토리 생성중 권한 부족으로 Exception 발생\r\n" + ex.StackTrace);
            }
        }
    }
}
