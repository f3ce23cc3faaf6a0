/*
 * Keeps two kinds of local history as daily files: notice records and service records are each
 * appended as JSON objects, each preceded by a comma, to a file named by a prefix plus the current
 * yyMMdd date. They are read back by dropping the first comma and wrapping the text in brackets so
 * it parses as a JSON array. Both managers are lazily created singletons whose construction
 * deletes files older than a configured number of days, with 30 used when the setting is missing
 * or zero. Service record files from earlier days are also packed into password-protected zip
 * archives ending in .pbz. Reading a past day tries the plain file first, then the archive.
 */
using Evdevio.Args;
using Evdevio.Config;
using Evdevio.Global;
using Evdevio.Message.Service;
using slf4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using Ionic.Zip;

namespace Evdevio.Record
{
    /// <summary>
    /// Customer fields are all kept as text, including the block flags, which hold strings rather
    /// than booleans.
    /// </summary>
    public class CustomerRecord
    {
        public long CustomerId { get; set; }
        public string Name { get; set; }
        public string Birthday { get; set; }

        public string BirthDate { get; set; }
        public string Gender { get; set; }
        public string GenderCode { get; set; }
        public string LimitedServiceCode { get; set; }

        public string DrugEnvlGuideBlockFlag { get; set; }

        /// <summary>
        /// 복약설명서 차단 여부 (TRUE: 제공차단) 
        /// </summary>
        public string DrugPaperGuideBlockFlag { get; set; }

        /// <summary>
        /// 건강관리내용 차단 여부 (TRUE: 제공차단) 
        /// </summary>        
        public string HealthContentBlockFlag { get; set; }
        public string Memo { get; set; }

        public string LatestVisitDate { get; set; }
    }

    public class DoctorServiceRecord
    {
        /// <summary>
        /// 의료기관코드
        /// </summary>
        public string HospitalCode { get; set; }

        /// <summary>
        /// 면허번호
        /// </summary>
        public string DoctorNo { get; set; }

        /// <summary>
        /// 의료기관명
        /// </summary>
        public string HospitalName { get; set; }

        /// <summary>
        /// 진료과명
        /// </summary>
        public string ClinicName { get; set; }

        /// <summary>
        /// 의사명
        /// </summary>
        public string DoctorName { get; set; }

        /// <summary>
        /// 제한서비스 구분코드
        /// 01:복약설명서, 02:건강관리내용
        /// 콤마구분자
        /// </summary>
        public string RestrictServices { get; set; }

        /// <summary>
        /// 수정일시
        /// </summary>
        public string LastUpdateDateTime { get; set; }

        /// <summary>
        /// 복약설명서 차단 여부 (TRUE: 제공차단) 
        /// </summary>
        public string DrugEnvlGuideBlockFlag { get; set; }

        /// <summary>
        /// 복약설명서 차단 여부 (TRUE: 제공차단) 
        /// </summary>
        public string DrugPaperGuideBlockFlag { get; set; }

        /// <summary>
        /// 건강관리내용 차단 여부 (TRUE: 제공차단) 
        /// </summary>        
        public string HealthContentBlockFlag { get; set; }
    }
    
    public class InternalNoticeRecord
    {
        public string NoticePcName { get; set; }
        public string NoticeTime { get; set; }
        public string NoticeTypeName { get; set; }
        public string NoticeTypeCode { get; set; }
        public string NoticeTitle { get; set; }
        public string NoticeContent { get; set; }
        public string NoticeAppendix { get; set; }
    }

    /// <summary>
    /// Holds one served request as ServiceRecordManager stores it. JavaScriptSerializer writes
    /// every public property, including the nested prescription, drug and history lists, into that
    /// record's JSON object. Lists of these records sort newest first.
    /// </summary>
    public class ServicePresentRecord : IComparable<ServicePresentRecord>
    {
        #region Customer
        public string CustomerName { get; set; }
        public string CustomerBirthday{ get; set; }
        public string CustomerGenderCode { get; set; }
        public string CustomerGender { get; set; }

        public long CustomerId { get; set; }
        public List<string> CustomerLimitedServiceCodes { get; set; }
        public string CustomerLimitedServiceNames { get; set; }
        public string CustomerMemo { get; set; }

        public string LatestVisitDate { get; set; }
        public string CustomerBirthDate { get; set; }
        #endregion

        #region Doctor
        /// <summary>
        /// 의료기관명
        /// </summary>
        public string HospitalName { get; set; }

        public string HospitalOrgCode { get; set; }

        /// <summary>
        /// 의사명
        /// </summary>
        public string DoctorName { get; set; }

        /// <summary>
        /// 의사면허번호
        /// </summary>
        public string DoctorLicenseNo { get; set; }

        /// <summary>
        /// 진료과명
        /// </summary>
        public string ClinicName { get; set; }

        public List<string> DoctorLimitedServiceCodes { get; set; }
        public string DoctorLimitedServiceNames { get; set; }

        #endregion

        #region record info CUPRES-095
        public string ServiceRequestTime { get; set; }
        public int ServiceDay { get; set; }
        public int ServiceSequence { get; set; }
        public string ServiceResult { get; set; }
        public string ServiceFailReason { get; set; }
        #endregion

        #region service type
        public List<string> RequestServiceCodes { get; set; }
        public string RequestServiceTypeNames { get; set; }
        #endregion

        #region supply info
        public List<string> SupplyServiceTypeCodes { get; set; }
        public string SupplyServiceTypeNames { get; set; }

        public int ContentSeq { get; set; }
        public string ContentCategoryCode { get; set; }
        public string ContentTitle { get; set; }
        public string ContentDesc { get; set; }
        public string ContentCategory { get; set; }
        public string ContentUrl { get; set; }

        #endregion

        public Prescription Prescription { get; set; }
        public List<DrugUsageInfo> DrugList { get; set; }
        public List<ContentSupplyHistorySummary> ContentSupplyHistorySummaryList { get; set; }

        public int CompareTo(ServicePresentRecord other)
        {
            // Negates a culture-sensitive string comparison of the request times, so List.Sort
            // puts later times first. This matches time order only when every record writes its
            // time in the same fixed-width, most-significant-first text form. Both records need a
            // non-null ServiceRequestTime.
            return ServiceRequestTime.CompareTo(other.ServiceRequestTime) * -1;
        }
    }

    /// <summary>
    /// Stores internal notices in one append-only file per day under NoticeDir and returns all
    /// stored notices merged across days, newest first.
    /// </summary>
    public class NoticeRecordManager
    {
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(NoticeRecordManager));
        // 날짜 포맷
        public const string NR_DATE_FMT = "yyMMdd";

        // 서비스 보관 파일 접두사
        private const string NR_FILENAME = "hn_notice_record.";

        /// <summary>
        /// Retention used when there is no service setting or its NoticeRecordStoreDays is 0.
        /// </summary>
        private const int DEFAULT_STORE_DAYS = 30;

        /// <summary>
        /// Orders notices newest NoticeTime first, by negating the string comparison in the same
        /// way as ServicePresentRecord.
        /// </summary>
        private class InternalNoticeRecordComparer : Comparer<InternalNoticeRecord>
        {
            public override int Compare(InternalNoticeRecord x, InternalNoticeRecord y)
            {
                return x.NoticeTime.CompareTo(y.NoticeTime) * -1;
            }
        }

        /// <summary>
        /// Double-checked locking: the lock makes sure only one instance is built when threads
        /// race. Volatile makes sure a thread that sees a non-null reference also sees the finished
        /// object.
        /// </summary>
        private static volatile NoticeRecordManager instance;
        private static object initLock = new object();

        private JavaScriptSerializer jsSerializer;

        private NoticeRecordManager()
        {
            initialize();
        }

        /// <summary>
        /// The first access runs initialize, so it may delete old notice files from disk.
        /// </summary>
        public static NoticeRecordManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (initLock)
                    {
                        if (instance == null)
                        {
                            instance = new NoticeRecordManager();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Pruning runs only when HNConfigManager reports its configuration ready, because the
        /// retention days come from its service settings. If the first access happens before that,
        /// old files are kept for the life of the process.
        /// </summary>
        private void initialize()
        {
            jsSerializer = new JavaScriptSerializer();

            if (HNConfigManager.Instance.IsConfigReady == true)
            {
                removeOldFiles();
            }
        }

        /// <summary>
        /// Age is measured from each file's creation time, not its last write, so a daily file that
        /// is still being appended to ages from when it was first created. With saveDays 30, a file
        /// created 30.5 days ago is deleted and one created 29.9 days ago is kept.
        /// </summary>
        private void removeOldFiles()
        {
            string[] fileList = Directory.GetFiles(AppDirectoryManager.Instance.NoticeDir);
            DateTimeOffset lastUpdate;

            int saveDays = DEFAULT_STORE_DAYS;

             if (HNConfigManager.Instance.GetServiceSetting() != null)
             {
                 saveDays = HNConfigManager.Instance.GetServiceSetting().NoticeRecordStoreDays;
             }

            // A stored value of 0 counts as unset rather than as "keep nothing".
            if (saveDays == 0)
            {
                saveDays = DEFAULT_STORE_DAYS;
            }

            foreach (string file in fileList)
            {
                // The local creation time is wrapped in a DateTimeOffset, but only its DateTime
                // part is used, and it is compared with local DateTime.Now.
                lastUpdate = (DateTimeOffset)File.GetCreationTime(file);

                if ((DateTime.Now - lastUpdate.DateTime).TotalDays > saveDays)
                {
                    try
                    {
                        // A failed delete is logged and skipped, so one locked file does not stop
                        // the rest from being pruned.
                        File.Delete(file);

                        _logger.Debug("[removeOldFiles] {0} 파일 삭제 함.", file);
                    }
                    catch (System.Exception ex)
                    {
                        _logger.Error(ex, "[removeOldFiles] {0} 파일 삭제 중 에러 발생함.", file);
                    }
                }
            }
        }

        /// <summary>
        /// Each call appends a comma plus one JSON object with no newline, so the file grows as
        /// ",{...},{...}". The target file is picked by the date at the moment of the call. Any
        /// error is logged and swallowed, so the caller is not told and that record is lost.
        /// </summary>
        public void StoreServiceRecord(InternalNoticeRecord serviceRecord)
        {
            try
            {
                string jsonObjStr = jsSerializer.Serialize(serviceRecord);

                File.AppendAllText(GetWorkingFilePath(), "," + jsonObjStr, Encoding.UTF8);
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[StoreServiceRecord] 서비스 레코드 저장 중 에러 발생");
            }
        }

        // 레코드 작업파일
        private string GetWorkingFilePath()
        {
            return GetFilePath(DateTime.Now.ToString(NR_DATE_FMT));
        }

        private string GetWorkingFilename()
        {
            return NR_FILENAME + DateTime.Now.ToString(NR_DATE_FMT);
        }

        // day = yyMMdd 형식
        private string GetFilePath(string monthDay)
        {
            return Path.Combine(AppDirectoryManager.Instance.NoticeDir, NR_FILENAME + monthDay);
        }

        /// <summary>
        /// Loads every file in NoticeDir whose name has a six-character extension and whose text
        /// after the first dot looks like a yyMMdd date. All of their records are merged into one
        /// list and sorted newest first. A file that fails to read or parse adds nothing.
        /// </summary>
        public List<InternalNoticeRecord> GetAllNotice()
        {
            List<InternalNoticeRecord> list = new List<InternalNoticeRecord>();

            DirectoryInfo di = new DirectoryInfo(AppDirectoryManager.Instance.NoticeDir);

            foreach (FileInfo file in di.GetFiles("*.??????"))
            {
                // The pattern checks only the shape of the date: the first digit is 1-9, the third
                // is 0-1 and the fifth is 0-3. A value such as month 19 or day 39 still passes.
                if (Regex.IsMatch(file.Name.Split('.')[1], @"^[1-9][0-9][0-1][0-9][0-3][0-9]$") == true)
                {
                    List<InternalNoticeRecord> records = loadingRecordFromTextFile(file.FullName);

                    if (records != null)
                    {
                        list.AddRange(records);
                    }
                }
            }

            list.Sort(new InternalNoticeRecordComparer());

            return list;
        }

        // 파일에서 읽어서 오브젝트 리스트를 반환
        private List<InternalNoticeRecord> loadingRecordFromTextFile(string fileName)
        {
            List<InternalNoticeRecord> result = null;

            try
            {
                string fileContent = File.ReadAllText(fileName, Encoding.UTF8);

                result = convertFileContentToObjects(fileContent);
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[loadingRecordFromTextFile] 현재 레코드 파일에서 레코드를 읽어서 처리하는 중에 에러가 발생함.");
            }

            return result;
        }

        // 파일 내용 부분을 레코드(오브젝스) 리스트로 변환
        public List<InternalNoticeRecord> convertFileContentToObjects(string fileContent)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[").Append(fileContent.Substring(1));
            sb.Append("]");

            return jsSerializer.Deserialize<List<InternalNoticeRecord>>(sb.ToString());
        }
    }

    /// <summary>
    /// Manages the daily service record files under RecordDir. It appends today's records, prunes
    /// old files, zips earlier days into password-protected .pbz archives, and reads any day back
    /// either from its text file or by extracting its archive.
    /// </summary>
    public class ServiceRecordManager
    {
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(ServiceRecordManager));
        private static volatile ServiceRecordManager instance;
        private static object initLock = new object();

        // 날짜 포맷
        public const string SR_DATE_FMT = "yyMMdd";

        // 서비스 보관 파일 접두사
        private const string SR_FILENAME = "hn_service_record.";

        // 서비스 압축 파일 비밀번호 접두사 
        private const string SR_ZIP_PASSWD_PREFIX = "<ZIP_PASSWORD_PREFIX>";

        // 서비스 보관 압축 파일 확장자
        private const string SR_ZIP_EXT = ".pbz";

        // 압축 파일 보관일
        public const int DEFAULT_STORE_DAYS = 30;

        private JavaScriptSerializer jsSerializer;

        private ServiceRecordManager()
        {
            initialize();
        }

        public static ServiceRecordManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (initLock)
                    {
                        if (instance == null)
                        {
                            instance = new ServiceRecordManager();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Pruning runs before compression, so text files already past retention are deleted
        /// instead of being zipped. The archives made here are new files, so their age for later
        /// pruning starts from now. Unlike the notice manager, both steps run whether or not the
        /// configuration is ready.
        /// </summary>
        private void initialize()
        {
            jsSerializer = new JavaScriptSerializer();

            RemoveOldFiles();

            CompressFiles();
        }

        /// <summary>
        /// Uses the same age rule as the notice manager, applied to every file in RecordDir, both
        /// text files and .pbz archives, with ServiceRecordStoreDays as the retention.
        /// </summary>
        public void RemoveOldFiles()
        {
            string[] fileList = Directory.GetFiles(AppDirectoryManager.Instance.RecordDir);
            DateTimeOffset lastUpdate;

            int saveDays = DEFAULT_STORE_DAYS;

            if (HNConfigManager.Instance.GetServiceSetting() != null)
            {
                saveDays = HNConfigManager.Instance.GetServiceSetting().ServiceRecordStoreDays;
            }

            if (saveDays == 0)
            {
                saveDays = DEFAULT_STORE_DAYS;
            }

            _logger.Debug("[Service Setting] 서비스 이력파일 보관일수 ==> {0}.", saveDays);

            foreach (string file in fileList)
            {
                lastUpdate = (DateTimeOffset)File.GetCreationTime(file);

                if ((DateTime.Now - lastUpdate.DateTime).TotalDays > saveDays)
                {
                    try
                    {
                        File.Delete(file);

                        _logger.Debug("[removeOldFiles] {0} 파일 삭제 함.", file);
                    }
                    catch (System.Exception ex)
                    {
                        _logger.Error(ex, "[removeOldFiles] {0} 파일 삭제 중 에러 발생함.", file);
                    }
                }
            }
        }

        // 날짜가 yyMMdd 형식으로 반환됨.
        public List<string> GetRecordDays()
        {
            DirectoryInfo di = new DirectoryInfo(AppDirectoryManager.Instance.RecordDir);
            string[] fileNameParts;

            List<string> result = new List<string>();
            
            foreach (FileInfo file in di.GetFiles("*.pbz"))
            {
                fileNameParts = file.Name.Split('.');

                // For "hn_service_record.DDDDDD.pbz", splitting on dots puts the six-digit day in
                // part 1. The same loose yyMMdd shape check is used as for notices.
                if (fileNameParts.Length >= 2 && Regex.IsMatch(fileNameParts[1], @"^[1-9][0-9][0-1][0-9][0-3][0-9]$") == true)
                {
                    result.Add(fileNameParts[1]);
                }
            }

            // All day strings have the same length and are ordered year, month, day, so descending
            // string order is newest first.
            return result.OrderByDescending(day => day).ToList();
        }

        // 서비스 이력 파일이 텍스으로 존재하는 것들 zip으로 압축하고 원본 파일은 삭제한다.
        public void CompressFiles()
        {
            string oldDir = System.IO.Directory.GetCurrentDirectory(); // get current dir
            System.Environment.CurrentDirectory = AppDirectoryManager.Instance.RecordDir;
           
            DirectoryInfo di = new DirectoryInfo("." + Path.DirectorySeparatorChar);

            foreach (FileInfo file in di.GetFiles())
            {
                // Today's file is left alone because StoreServiceRecord is still appending to it.
                // Every other file that is not already an archive is packed into name + ".pbz".
                if (file.Name.EndsWith(SR_ZIP_EXT) == false && file.Name.Equals(GetWorkingFilename()) == false)
                {
                    try
                    {
                        using (ZipFile zip = new ZipFile())
                        {
                            zip.Password = makePassword();
                            zip.AddFile(file.Name);
                            zip.Save(file.Name + SR_ZIP_EXT);
                        }

                        // The text file is deleted only after Save has returned. If compressing
                        // fails, the file stays where it is and the next call tries again.
                        File.Delete(file.FullName);
                    }
                    catch (System.Exception ex)
                    {
                        _logger.Error(ex, "[compressFiles] {0} 파일 압축 중 에러 발생함.", file.Name);
                    }
                }
            }
            System.Environment.CurrentDirectory = oldDir;
        }

        /// <summary>
        /// The password is the fixed prefix plus the subscription's ServiceId, so an archive opens
        /// only under the same service id that was active when it was written. CompressFiles and
        /// loadingRecordFromCompressFile both call this, so they use the same password.
        /// </summary>
        private string makePassword()
        {
            return SR_ZIP_PASSWD_PREFIX + HNConfigManager.Instance.GetSubscriptionInfo().ServiceId;
        }

        /// <summary>
        /// Uses the same comma-plus-JSON append format as the notice records, written to today's
        /// service record file.
        /// </summary>
        public void StoreServiceRecord(ServicePresentRecord serviceRecord)
        {
            try
            {
                string jsonObjStr = jsSerializer.Serialize(serviceRecord);

                File.AppendAllText(GetWorkingFilePath(), "," + jsonObjStr, Encoding.UTF8);
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[StoreServiceRecord] 서비스 레코드 저장 중 에러 발생");
            }
        }

        // 레코드 작업파일
        private string GetWorkingFilePath()
        {
            return GetFilePath(DateTime.Now.ToString(SR_DATE_FMT));
        }

        private string GetWorkingFilename()
        {
            return SR_FILENAME + DateTime.Now.ToString(SR_DATE_FMT);
        }

        // day = yyMMdd 형식
        private string GetFilePath(string monthDay)
        {
            return Path.Combine(AppDirectoryManager.Instance.RecordDir, SR_FILENAME + monthDay);
        }

        // 오늘
        public List<ServicePresentRecord> GetWorkingRecords()
        {
            List<ServicePresentRecord> result = null;

            try
            {                
                if (System.IO.File.Exists(GetWorkingFilePath()) == true)
                {
                    string fileContent = File.ReadAllText(GetWorkingFilePath(), Encoding.UTF8);
                    
                    result = convertFileContentToObjects(fileContent);
                    result.Sort();
                }
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[GetWorkingRecords] 현재 레코드 파일에서 레코드를 읽어서 처리하는 중에 에러가 발생함.");
            }

            return result;
        }

        // 과거
        // if 압축파일 있으면
        // 임시 디렉토리에 압축 파일 내 파일 해체하고, TMP 파일에서 읽어옴 => 읽고 TMP 파일 삭제

        public List<ServicePresentRecord> GetServiceRecordOfTheDay(string monthDay)
        {
            List<ServicePresentRecord> result = null;

            string pathTextFile = GetFilePath(monthDay);

            if (System.IO.File.Exists(pathTextFile) == true)
            {
                result = loadingRecordFromTextFile(pathTextFile);
            }
            else if (System.IO.File.Exists(pathTextFile + SR_ZIP_EXT) == true)
            {
                // The path is passed without the extension because the loader adds .pbz itself and
                // also needs the bare name to find the extracted file.
                result = loadingRecordFromCompressFile(pathTextFile);
            }

            return result;
        }

        // 파일에서 읽어서 오브젝트 리스트를 반환
        private List<ServicePresentRecord> loadingRecordFromTextFile(string fileName)
        {
            List<ServicePresentRecord> result = null;

            try
            {
                string fileContent = File.ReadAllText(fileName, Encoding.UTF8);

                result = convertFileContentToObjects(fileContent);
                result.Sort();
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[loadingRecordFromTextFile] 현재 레코드 파일에서 레코드를 읽어서 처리하는 중에 에러가 발생함.");
            }

            return result;
        }

        // 파일에서 읽어서 오브젝트 리스트를 반환
        private List<ServicePresentRecord> loadingRecordFromCompressFile(string filename)
        {
            List<ServicePresentRecord> result = null;

            try
            {
                string fullPath = filename + SR_ZIP_EXT;
                string fileContent = string.Empty;

                // The temp path plus the last segment of the record path matches the entry name
                // that CompressFiles stored from inside RecordDir.
                string tempfileName = System.IO.Path.GetTempPath() + filename.Substring(filename.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                // 압축파일 uncompress
                // 파일이 있으면
                if (System.IO.File.Exists(fullPath) == true)
                {
                    try
                    {
                        using (ZipFile zip = new ZipFile(fullPath))
                        {
                            zip.Password = makePassword();
                            // Extraction progress messages go to the console.
                            zip.StatusMessageTextWriter = System.Console.Out;
                            zip.ExtractAll(System.IO.Path.GetTempPath(), ExtractExistingFileAction.OverwriteSilently);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        _logger.Error(ex, "[loadingRecordFromCompressFile] 현재 레코드 파일에서 레코드를 읽어서 처리하는 중에 에러가 발생함.");
                    }
                }

                if (!(string.IsNullOrEmpty(tempfileName)) && System.IO.File.Exists(tempfileName) == true)
                {
                    fileContent = File.ReadAllText(tempfileName, Encoding.UTF8);

                    result = convertFileContentToObjects(fileContent);
                    result.Sort();

                    File.Delete(tempfileName);
                }
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[loadingRecordFromCompressFile] 파일에서 레코드를 읽어서 처리하는 중에 에러가 발생함.");
            }

            return result;
        }

        // 파일 내용 부분을 레코드(오브젝스) 리스트로 변환
        public List<ServicePresentRecord> convertFileContentToObjects(string fileContent)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[").Append(fileContent.Substring(1));
            sb.Append("]");

            return jsSerializer.Deserialize<List<ServicePresentRecord>>(sb.ToString());
        }
    }
}
