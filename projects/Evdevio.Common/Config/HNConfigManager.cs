/*
 * Keeps one process-wide copy of the service configuration, read as JSON from a file in the
 * application's config directory, and hands out its parts to callers. Every getter first calls
 * Reloading, which re-reads the file when its last write time has moved forward. The update
 * methods build a whole new HNServiceConfig and pass it to UpdateAll, which writes the file and
 * swaps the cached copy under the same lock used to create the singleton. The rest keeps the main
 * data PC in step with a central server: checkDataPcIdentity registers this machine or its new
 * address, syncDataPcWithRemote copies the server's choice into the local setting, and a broadcast
 * notice makes other PCs run that sync. Two helpers compare an older service setting with the
 * current one, one giving a yes/no answer and one a readable list of differences.
 */
using Evdevio.Const;
using Evdevio.Encrypt;
using Evdevio.Entity;
using Evdevio.Exception;
using Evdevio.Global;
using Evdevio.Message.Agent;
using Evdevio.Message.Internal;
using Evdevio.Message.Service;
using Evdevio.Types;
using Evdevio.Util;
using slf4net;
using System;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;

namespace Evdevio.Config
{
    // 약국 환자 상담 솔루션 서비스 설정파일 관리.
    public class HNConfigManager
    {
        /// <summary>
        /// Bare file name, joined with AppDirectoryManager's config directory in Loading and
        /// UpdateAll to form ServiceConfigFilePath.
        /// </summary>
        private const String ServiceConfigFileName = "evdevioService.config";
        /// <summary>
        /// Static and shared by the instance methods and the static server helpers alike.
        /// </summary>
        protected static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(HNConfigManager));

        /// <summary>
        /// Set to true after any successful read or write of the file; nothing in this class sets
        /// it back to false, so once true it stays true even if a later reload fails.
        /// </summary>
        public bool IsConfigReady { get; private set; }

        /// <summary>
        /// Cached parsed config; null until a read or write succeeds. Reads and UpdateAll replace
        /// it as a whole, but checkDataPcIdentity and syncDataPcWithRemote edit its
        /// HNServiceSetting object in place before saving.
        /// </summary>
        private HNServiceConfig hnServiceConfig;

        /// <summary>
        /// volatile so the unlocked first null check in Instance never sees a reference to a
        /// half-built object.
        /// </summary>
        private static volatile HNConfigManager instance;
        /// <summary>
        /// Shared by singleton creation and UpdateAll, so a write cannot run while the instance is
        /// being created.
        /// </summary>
        private static object syncLock = new Object();

        /// <summary>
        /// Static, and filled in by Loading; UpdateAll fills it again if it is still null.
        /// </summary>
        private static String ServiceConfigFilePath = null;
        /// <summary>
        /// Snapshot of the file as of the last successful read or write; Reloading compares its
        /// LastWriteTime with a fresh FileInfo to decide whether to re-read.
        /// </summary>
        private FileInfo configFileInfo;

        /// <summary>
        /// Private so Instance is the only way in; the file is read here, so the first Instance
        /// access pays for the initial load.
        /// </summary>
        private HNConfigManager()
        {
            // When the file is missing or unreadable, construction still succeeds and
            // hnServiceConfig stays null.
            Loading();
        }
        /// <summary>
        /// 해당 설정파일의 인스턴스를 리턴해준다.
        /// </summary>
        /// <returns></returns>
        public static HNConfigManager Instance
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the instance exists,
                // and the inner check stops two threads that both saw null from each building one.
                if (instance == null)
                {
                    lock (syncLock)
                    {
                        if (instance == null)
                        {
                            instance = new HNConfigManager();
                        }
                    }
                }
                return instance;
            }
        }
        /// <summary>
        /// 파일이 변경된게 있으면 설정파일을 재로드 시키는 끼워넣기 매서드.
        /// </summary>
        private void Reloading()
        {
            // Only two cases go on to the time check: nothing cached yet but the file exists, or
            // something already cached; nothing cached and no file returns at once.
            FileInfo nowConfigFileInfo = null;
            if (hnServiceConfig == null && File.Exists(ServiceConfigFilePath))
            {
                // 최초 읽어왔었는지 체크.
                configFileInfo = null;
                // No load time is kept on this branch, so the file is read below.
                nowConfigFileInfo = new FileInfo(ServiceConfigFilePath);
            }
            else if (hnServiceConfig != null)
            {
                // 읽어왔었다면 파일이 변경되었는지 확인.
                nowConfigFileInfo = new FileInfo(ServiceConfigFilePath);
            }
            else
            {
                // No cached config and no file, so there is nothing to read; getters then return
                // null.
                return;
            }
            // 이전 파일시간과 비교하여 변경되었으면 다시 로딩.
            if (configFileInfo == null || configFileInfo.LastWriteTime.CompareTo(nowConfigFileInfo.LastWriteTime) < 0)
            {
                _logger.Debug("설정파일이 변경되어 다시 업로드 함.");
                try
                {
                    // The new time is stored only after a successful read, so a failed read is
                    // tried again on the next call.
                    String serviceConfigJson = File.ReadAllText(ServiceConfigFilePath, System.Text.Encoding.UTF8);
                    // Bad JSON makes Deserialize throw ArgumentException, which is caught below.
                    hnServiceConfig = new JavaScriptSerializer().Deserialize<HNServiceConfig>(serviceConfigJson);
                    // The snapshot is replaced only after the parse, so a failed read keeps the
                    // old snapshot and the old cached config.
                    configFileInfo = nowConfigFileInfo;
                    IsConfigReady = true;
                }
                catch (ArgumentException e)
                {
                    // Every failure here is logged and swallowed, so callers just see the previous
                    // (or null) config.
                    _logger.Error("설정파일 직렬화 오류 - 설정파일명 : " + ServiceConfigFilePath, e);
                }
                catch (IOException e)
                {
                    _logger.Error("설정파일 읽기에러 - 설정파일명 : " + ServiceConfigFilePath, e);
                }
                catch (UnauthorizedAccessException e)
                {
                    _logger.Error("설정파일 접근에러 - 설정파일명 : " + ServiceConfigFilePath, e);
                }
                catch (System.Security.SecurityException e)
                {
                    _logger.Error("설정파일 보안에러 - 설정파일명 : " + ServiceConfigFilePath, e);
                }
            }
        }
        /// <summary>
        /// 초기에 설정파일 읽어들이기.
        /// </summary>
        private void Loading()
        {
            // Sets the static path that Reloading and UpdateAll rely on; it must run before either
            // of them, which the constructor guarantees.
            ServiceConfigFilePath = Path.Combine(AppDirectoryManager.Instance.ConfigDir, ServiceConfigFileName);
            //설정파일이 존재하면 읽어들인다.
            if (File.Exists(ServiceConfigFilePath))
            {
                try
                {
                    // The snapshot is taken before the read, so a failed parse still leaves it set
                    // and a later Reloading only re-reads once the write time moves forward.
                    configFileInfo= new FileInfo(ServiceConfigFilePath);
                    //파일 읽어들이기
                    String serviceConfigJson = File.ReadAllText(ServiceConfigFilePath, System.Text.Encoding.UTF8);
                    hnServiceConfig = new JavaScriptSerializer().Deserialize<HNServiceConfig>(serviceConfigJson);
                    // Reached only after a successful parse; any of the caught errors leaves
                    // IsConfigReady false.
                    IsConfigReady = true;
                }
                catch (ArgumentException e)
                {
                    _logger.Error("설정파일 직렬화 오류 - 설정파일명 : " + ServiceConfigFilePath, e);
                }
                catch (IOException e)
                {
                    _logger.Error("설정파일 읽기에러 - 설정파일명 : " + ServiceConfigFilePath, e);
                }
                catch (UnauthorizedAccessException e)
                {
                    _logger.Error("설정파일 접근에러 - 설정파일명 : " + ServiceConfigFilePath, e);
                }
                catch (System.Security.SecurityException e)
                {
                    _logger.Error("설정파일 보안에러 - 설정파일명 : " + ServiceConfigFilePath, e);
                }
            }
        }
        /// <summary>
        /// 설정파일에서 전체 설정정보 리턴.
        /// </summary>
        /// <returns></returns>
        public HNServiceConfig GetServiceConfig()
        {
            // Checks for an external change to the file before answering, so edits made on disk
            // show up without a restart.
            Reloading();
            // The null check comes after Reloading, so a file created since the last call is
            // picked up.
            if (hnServiceConfig == null) return null;

            return hnServiceConfig;
        }
        /// <summary>
        /// 설정파일에서 구독 정보만 리턴.
        /// </summary>
        /// <returns></returns>
        public HNSubscriptionInfo GetSubscriptionInfo()
        {
            // Same reload-then-read pattern as GetServiceConfig; null means no config could be
            // read.
            Reloading();
            if (hnServiceConfig == null) return null;

            return hnServiceConfig.HNSubscriptionInfo;
        }
        /// <summary>
        /// 설정파일에서 서비스 설정정보 리턴.
        /// </summary>
        /// <returns></returns>
        public HNServiceSetting GetServiceSetting()
        {
            // Returns the setting object held by the cache itself, so a caller that changes its
            // fields changes the in-memory config until the next reload.
            Reloading();
            if (hnServiceConfig == null) return null;

            return hnServiceConfig.HNServiceSetting;
        }
        /// <summary>
        /// 설정파일에서 요금제 상품 목록만 리턴.
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<PricePlanProduct> GetPricePlanProductList()
        {
            // May be null even when a config exists, if the file's JSON had no product list.
            Reloading();
            if (hnServiceConfig == null) return null;

            return hnServiceConfig.EvdevioProductList;
        }

        /// <summary>
        /// 설정파일에서 구독 정보만 수정하여 저장.
        /// </summary>
        /// <returns></returns>
        public bool UpdateSubscriptionInfo(HNSubscriptionInfo hnSubscriptionInfo)
        {
            // Keeps the current service setting and product list and swaps in only the
            // subscription; with nothing loaded it pairs the new subscription with an empty
            // setting and an empty list, so this also works for writing the first config file.
            HNServiceConfig updatingServiceConfig = new HNServiceConfig(hnSubscriptionInfo, hnServiceConfig != null ? hnServiceConfig.HNServiceSetting : new HNServiceSetting()
                , hnServiceConfig != null ? hnServiceConfig.EvdevioProductList : new System.Collections.Generic.List<PricePlanProduct>());
            return UpdateAll(updatingServiceConfig);
        }
        /// <summary>
        /// 약국솔루션 실행에 필요한 서비스설정을 저장.
        /// </summary>
        public bool UpdateServiceSetting(HNServiceSetting hnServiceSetting)
        {
            // Unlike UpdateSubscriptionInfo, this reads hnServiceConfig directly with no null
            // check, so a config must already be loaded or written.
            HNServiceConfig updatingServiceConfig = new HNServiceConfig(hnServiceConfig.HNSubscriptionInfo, hnServiceSetting, hnServiceConfig.EvdevioProductList);
            return UpdateAll(updatingServiceConfig);
        }
        /// <summary>
        /// 약국솔루션 실행에 필요한 각종 설정(구독정보, 서비스설정)을 저장.
        /// </summary>
        public bool UpdateAll(HNServiceConfig newServiceConfig)
        {
            // Stays false for every caught write failure; the cached config and snapshot are
            // changed only once the write succeeds.
            bool returnResult = false;
            
            lock (syncLock)
            {
                try
                {
                    // Lets a write create the file even when Loading never set the path.
                    if (ServiceConfigFilePath == null)
                    {
                        ServiceConfigFilePath = Path.Combine(AppDirectoryManager.Instance.ConfigDir, ServiceConfigFileName);
                    }
                    //파일에 설정내용 업데이트.
                    // 직렬화 하여 설정파일스트링으로 변환하여 해당 설정파일에 출력.
                    String serviceConfigJson = new JavaScriptSerializer().Serialize(newServiceConfig);
                    // Replaces the whole file; JavaScriptSerializer writes public fields and
                    // properties, including the readonly fields of HNServiceConfig.
                    File.WriteAllText(ServiceConfigFilePath, serviceConfigJson, System.Text.Encoding.UTF8);

                    // Taking a fresh snapshot right after this class's own write means the next
                    // Reloading sees no newer time and does not read back what was just written.
                    configFileInfo = new FileInfo(ServiceConfigFilePath);
                    // The new object is cached as given, not copied, so the caller and this class
                    // share it from here on.
                    hnServiceConfig = newServiceConfig;
                    IsConfigReady = true;
                    returnResult = true;
                }
                catch (IOException e)
                {
                    // IO, access and security errors are logged and turn into a false return;
                    // other exceptions, such as serializer errors, are not caught here and reach
                    // the caller.
                    _logger.Error(e, "설정파일 쓰기에러 - 설정파일명 : " + ServiceConfigFilePath);
                }
                catch (UnauthorizedAccessException e)
                {
                    _logger.Error(e, "설정파일 접근에러 - 설정파일명 : " + ServiceConfigFilePath, e);
                }
                catch (System.Security.SecurityException e)
                {
                    _logger.Error(e, "설정파일 보안에러 - 설정파일명 : " + ServiceConfigFilePath, e);
                }
            }
            return returnResult;
        }
        
        /// <summary>
        /// True when exactly one side is null or both are set and Equals says they differ; two
        /// nulls count as unchanged. Example: null then a PC gives true; the same PC twice gives
        /// false.
        /// </summary>
        private Boolean IsDataPcChanged(Computer oldOne, Computer newOne)
        {
            if (oldOne == null && newOne == null)
            {
                return false;
            }
            else if (oldOne != null && newOne != null && oldOne.Equals(newOne))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True only when paper size, available services, printer name, output type, single-page
        /// mode and both data PCs all match; envelope printer and store days are not compared. A
        /// null old setting counts as different. It compares against the cached config without
        /// reloading first.
        /// </summary>
        public bool EqualServiceSetting(HNServiceSetting oldOne)
        {
            HNServiceSetting newOne = hnServiceConfig.HNServiceSetting;
            if (oldOne == null)
            {
                return false;
            }
            bool returnVal = true;
            // Each later check runs only while everything so far has matched, so the first
            // mismatch decides the result.
            returnVal = equalValue(oldOne.PrintPaperSize, newOne.PrintPaperSize);
            if (returnVal)
            {
                returnVal = equalValue(oldOne.AvailableServices, newOne.AvailableServices);
            }
            if (returnVal)
            {
                returnVal = equalValue(oldOne.PrinterName, newOne.PrinterName);
            }
            if (returnVal)
            {
                returnVal = equalValue(oldOne.PrintOutputType, newOne.PrintOutputType);
            }
            if (returnVal)
            {
                returnVal = equalValue(oldOne.SinglePagePrinting, newOne.SinglePagePrinting);
            }
            // Data PCs go through IsDataPcChanged, which gives the opposite sense to equalValue,
            // hence the negated handling.
            if (returnVal && IsDataPcChanged(oldOne.MainDataPc, newOne.MainDataPc))
            {
                returnVal = false;
            }
            if (returnVal && IsDataPcChanged(oldOne.SubDataPc, newOne.SubDataPc))
            {
                returnVal = false;
            }
            return returnVal;
        }

        /// <summary>
        /// 이전 서비스 설정 정보와의 차이점을 문자열로 리턴
        /// </summary>
        /// <param name="oldOne"></param>
        /// <returns></returns>
        public String GetDifferenceWithServiceSettings(HNServiceSetting oldOne)
        {
            // Compares against the cached current setting without reloading, so call it after the
            // new setting has been saved.
            HNServiceSetting newOne = hnServiceConfig.HNServiceSetting;
            if (oldOne == null)
            {
                // A missing old setting is reported as a first-time setup instead of a list of
                // differences.
                return "최초설정";
            }
            // Each differing item becomes one part ending in "|"; example: store days going from
            // 30 to 60 adds "서비스이력보관일수:30일 => 60일|".
            System.Text.StringBuilder diffSb = new System.Text.StringBuilder();
            if (!equalValue(oldOne.PrintPaperSize, newOne.PrintPaperSize))
            {
                diffSb.Append(makeStringValueDifferentDesc("용지규격:", oldOne.PrintPaperSize, newOne.PrintPaperSize)).Append("|");
            }
            Boolean isDiffService = false;
            System.Text.StringBuilder diffAvailableSb = new System.Text.StringBuilder();
            // Services present before but gone now are listed first with a removal mark, then
            // services new in the current setting with an addition mark; codes are turned into
            // display names by PharmServiceConst.GetProductNameByCode.
            foreach (String oldAvailableServiceName in oldOne.AvailableServices)
            {
                if (!newOne.AvailableServices.Contains(oldAvailableServiceName))
                {
                    diffAvailableSb.Append(PharmServiceConst.GetProductNameByCode(oldAvailableServiceName)).Append(" 제외,");
                    isDiffService = true;
                }
            }
            foreach (String newAvailableServiceName in newOne.AvailableServices)
            {
                if (!oldOne.AvailableServices.Contains(newAvailableServiceName))
                {
                    diffAvailableSb.Append(PharmServiceConst.GetProductNameByCode(newAvailableServiceName)).Append(" 추가,");
                    isDiffService = true;
                }
            }
            // The services part is added only if at least one service was removed or added; a mere
            // change of order adds nothing.
            if (isDiffService)
            {
                diffSb.Append("사용서비스설정: ").Append(diffAvailableSb.ToString()).Append("|");
            }
            if (!equalValue(oldOne.PrinterName, newOne.PrinterName))
            {
                diffSb.Append(makeStringValueDifferentDesc("프린터:", oldOne.PrinterName, newOne.PrinterName)).Append("|");
            }
            if (!equalValue(oldOne.PrintOutputType, newOne.PrintOutputType))
            {
                // Output type labels: null shows as unspecified, "PAPR" gets one label, and any
                // other value gets the envelope label.
                String oldPrintOutputType = (oldOne.PrintOutputType == null ? "미지정" : (oldOne.PrintOutputType.Equals("PAPR") ? "일반복사용지" : "봉투형식(A4,B5)"));
                String newPrintOutputType = (newOne.PrintOutputType == null ? "미지정" : (newOne.PrintOutputType.Equals("PAPR") ? "일반복사용지" : "봉투형식(A4,B5)"));
                diffSb.Append("출력방식:").Append(oldPrintOutputType).Append(" => ").Append(newPrintOutputType).Append("|");
            }
            if (!equalValue(oldOne.EnvlPrinterName, newOne.EnvlPrinterName))
            {
                diffSb.Append(makeStringValueDifferentDesc("전산프린터:", oldOne.EnvlPrinterName, newOne.EnvlPrinterName)).Append("|");
            }
            // Store days are plain value comparisons, so they skip equalValue.
            if (oldOne.ServiceRecordStoreDays != newOne.ServiceRecordStoreDays)
            {
                diffSb.Append("서비스이력보관일수:").Append(oldOne.ServiceRecordStoreDays).Append("일 => ").Append(newOne.ServiceRecordStoreDays).Append("일").Append("|");
            }
            if (oldOne.NoticeRecordStoreDays != newOne.NoticeRecordStoreDays)
            {
                diffSb.Append("공지메시지보관일수:").Append(oldOne.NoticeRecordStoreDays).Append("일 => ").Append(newOne.NoticeRecordStoreDays).Append("일").Append("|");
            }
            if (!equalValue(oldOne.SinglePagePrinting, newOne.SinglePagePrinting))
            {
                String oldPrintOutputType;
                // Four display cases for SinglePagePrinting: null, "Y", "O", and any other value;
                // the same mapping is repeated below for the new value.
                if (oldOne.SinglePagePrinting == null)
                {
                    oldPrintOutputType = "미지정";
                }
                else if (oldOne.SinglePagePrinting.Equals("Y") )
                {
                    oldPrintOutputType = "약물 축약 인쇄 (약물이 7개 까지만 인쇄 될 수 있음)";
                }
                else if (oldOne.SinglePagePrinting.Equals("O") )
                {
                    oldPrintOutputType = "약물 우선 인쇄 (컨텐츠 미출력 될 수 있음)";
                }
                else
                {
                    oldPrintOutputType = "모두 인쇄 (여러장 인쇄될 수 있음)";
                }
                String newPrintOutputType;
                if (newOne.SinglePagePrinting == null)
                {
                    newPrintOutputType = "미지정";
                }
                else if (newOne.SinglePagePrinting.Equals("Y") )
                {
                    newPrintOutputType = "약물 축약 인쇄 (약물이 7개 까지만 인쇄 될 수 있음)";
                }
                else if (newOne.SinglePagePrinting.Equals("O") )
                {
                    newPrintOutputType = "약물 우선 인쇄 (컨텐츠 미출력 될 수 있음)";
                }
                else
                {
                    newPrintOutputType =  "모두 인쇄 (여러장 인쇄될 수 있음)";
                }
                diffSb.Append("복약출력페이지 제한:").Append(oldPrintOutputType).Append(" => ").Append(newPrintOutputType).Append("|");
            }
            // Data PC parts show name and IP, or the unspecified label for a null side, joined by
            // "=>"; unlike the parts above they do not append "|".
            if (IsDataPcChanged(oldOne.MainDataPc, newOne.MainDataPc))
            {
                diffSb.Append("주 데이터 저장 PC:");
                if (oldOne.MainDataPc == null)
                {
                    diffSb.Append("미지정").Append("=>");
                }
                else
                {
                    diffSb.Append(oldOne.MainDataPc.PcName).Append("(").Append(oldOne.MainDataPc.PcIpAddress).Append(")").Append("=>");
                }
                if (newOne.MainDataPc == null)
                {
                    diffSb.Append("미지정");
                }
                else
                {
                    diffSb.Append(newOne.MainDataPc.PcName).Append("(").Append(newOne.MainDataPc.PcIpAddress).Append(")");
                }
            }
            if (IsDataPcChanged(oldOne.SubDataPc, newOne.SubDataPc))
            {
                diffSb.Append("보조 데이터 저장 PC:");
                if (oldOne.SubDataPc == null)
                {
                    diffSb.Append("미지정").Append("=>");
                }
                else
                {
                    diffSb.Append(oldOne.SubDataPc.PcName).Append("(").Append(oldOne.SubDataPc.PcIpAddress).Append(")").Append("=>");
                }
                if (newOne.SubDataPc == null)
                {
                    diffSb.Append("미지정");
                }
                else
                {
                    diffSb.Append(newOne.SubDataPc.PcName).Append("(").Append(newOne.SubDataPc.PcIpAddress).Append(")");
                }
            }
            // Drops the last character of the built text whenever anything was appended; an empty
            // result means no difference among the checked fields.
            if (diffSb.Length > 0)
            {
                diffSb.Remove(diffSb.Length - 1, 1);
            }
            return diffSb.ToString();
        }
        /// <summary>
        /// Null-aware equality on boxed values: two nulls are equal, one null is unequal, otherwise
        /// the left value's Equals decides.
        /// </summary>
        private bool equalValue(object oldOne, object newOne)
        {
            bool returnVal = true;
            if (oldOne == null && newOne != null)
            {
                returnVal = false;
            }
            else if (oldOne != null && newOne == null)
            {
                returnVal = false;
            }
            else if (oldOne != null && newOne != null && !oldOne.Equals(newOne))
            {
                returnVal = false;
            }
            return returnVal;
        }

        /// <summary>
        /// Null on either side prints as the unspecified label; the result is "&lt;name&gt;:
        /// old=&gt;new".
        /// </summary>
        private String makeStringValueDifferentDesc(String paramName, String oldOne, String newOne)
        {
            return paramName + ": " + (oldOne == null ? "미지정" : oldOne) + "=>" + (newOne == null ? "미지정" : newOne);
        }

        /// <summary>
        /// 주 데이터 PC 설정이 변경 된 후, 변경할 대상이 DB 등록 PC 리스트에 없을 경우 서버에 다시 요청함
        /// </summary>
        public void checkDataPcIdentity()
        {
            // Reads the cached config directly and needs both subscription and setting to be
            // loaded; serviceSetting is the cached object itself, so the edits below change memory
            // before anything is saved.
            HNSubscriptionInfo subscriptionInfo = hnServiceConfig.HNSubscriptionInfo;
            HNServiceSetting serviceSetting = hnServiceConfig.HNServiceSetting;
            // 현재 PC의 네트워크 정보를 가져옴.
            System.Collections.Generic.List<Computer> localComputerNetInfos = WindowsNetUtil.FindLocalComputerNetworkInfo();

            Computer mainDataPc = serviceSetting.MainDataPc;
            // Null when no main PC is set, which sends the code down the no-key branch.
            String mainDataPcKey = mainDataPc?.PcHashKey;

            // Starts true and is never set to false, so every call ends by saving the service
            // setting through UpdateServiceSetting.
            bool isChanged = true;
            //고유키가 있는 경우는 이미 등록이 된 경우. 즉 모바일이나 보조 PC 동기화에서 해당 고유키로 검색하여 동기화함.
            if (string.IsNullOrEmpty(mainDataPcKey))
            {
                // No key yet, and the chosen main PC's IP is one of this machine's addresses: this
                // machine is the new main PC, so it makes a key from its network info and
                // registers it with the server.
                if (mainDataPc != null && localComputerNetInfos.Any(computer => computer.PcIpAddress.Equals(mainDataPc.PcIpAddress)))
                {
                    //지금 설정하는 PC가 신규 등록하는 PC이면
                    // 서버에 해당 pc Unique Key 인덱스를 새로 추가해달라고 요청.
                    String systemUniqueKey = SystemUtil.makeSystemUniqueKey(localComputerNetInfos);
                    // The key is stored locally before the server call, so it is saved even when
                    // registration fails.
                    serviceSetting.MainDataPc.PcHashKey = systemUniqueKey;
                    isChanged = true;
                    try
                    {
                        PharmHttpAgent pharmHttpAgent = new PharmHttpAgent();
                        // int.Parse throws on a non-numeric service id; inside this try it is
                        // caught by the general handler and only logged.
                        int serviceId = int.Parse(subscriptionInfo.ServiceId);
                        String servicePassword = PasswordEncryptor.DecryptPassword(subscriptionInfo.LoginId, subscriptionInfo.ServiceId, subscriptionInfo.LoginPassword);
                        DataPcInfo dataPcInfo = new DataPcInfo(mainDataPc.PcName, mainDataPc.PcIpAddress, DataPcTypes.MAIN, systemUniqueKey);
                        PharmDataPcResponse pharmDataPcResponse = pharmHttpAgent.UpdateDataPcInfos(new PharmDataPcRequest(serviceId, servicePassword, dataPcInfo));
                        // 동기화이든 직접지정이든 무조건 서버에 날리는것으로 한다.
                        if (pharmDataPcResponse.result.Equals("S"))
                        {
                            _logger.Info("메인 데이터 PC 업데이트 고유 Key 등록 성공.");
                            // On success the server's update time for the MAIN entry becomes the
                            // local register time; if the reply has no MAIN entry the lookup gives
                            // null and the next line throws, which the general catch logs.
                            DataPcInfo dataPcInfotemp = pharmDataPcResponse.dataPcInfos.Find(pcInfo => pcInfo.dataPcType == DataPcTypes.MAIN);
                            serviceSetting.MainDataPc.RegisterTime = dataPcInfotemp.updateTime;

                            // 변경 후 내부 PC들로 데이터 PC 변경 알림.
                            broadcastChangeDataPcNotice(string.Format( "약국 주 데이터 PC가 {0}({1})로 변경되었습니다.", mainDataPc.PcName, mainDataPc.PcIpAddress));
                        }
                        else
                        {
                            _logger.Error("메인 데이터 PC 업데이트 고유 Key 등록 오류. 서버 응답 코드: {0}, 서버 응답 메시지: {1}", pharmDataPcResponse.resultCode, pharmDataPcResponse.resultDesc);
                        }
                    }
                    catch (PharmWebException e)
                    {
                        _logger.Error("중앙 서버 연동에 오류가 발생함.\n" + e.InnerException.Message);
                    }
                    catch (System.Exception e)
                    {
                        _logger.Error("중앙 서버 연동에 오류가 발생함." + e.Message);
                    }
                }
                else
                {
                    // No key and the main PC is not this machine, or none is set: the server's
                    // record is trusted instead, via syncDataPcWithRemote.
                    syncDataPcWithRemote();
                }
            }
            else // 원래 PC설정이 되어있던 PC이면 
            {
                
                // A key exists, so the setting was registered before; this rebuilds the key for
                // this machine to see whether it is the registered main PC.
                String systemUniperKey = SystemUtil.makeSystemUniqueKey(localComputerNetInfos);
                // Same machine key but its stored IP is no longer among the local addresses: this
                // machine is still the main PC but its address changed, so a new address is chosen
                // and sent.
                if (systemUniperKey.Equals(mainDataPcKey) && !localComputerNetInfos.Any(computer => computer.PcIpAddress.Equals(mainDataPc.PcIpAddress)))
                {
                    //무조건 리스트()중 아이피가 ~로 시작하는 것으로 한다.
                    Computer newMainPc;
                    if (localComputerNetInfos.Count > 1)
                    {
                        newMainPc = localComputerNetInfos.Find(computer => computer.PcIpAddress.StartsWith("192.168") || computer.PcIpAddress.StartsWith("172"));
                        if (newMainPc == null)
                        {
                            newMainPc = localComputerNetInfos[0];
                        }
                    }
                    else 
                    {
                        newMainPc = localComputerNetInfos[0];
                    }
                    // Replaces the main PC with the local interface entry; the key sent to the
                    // server below is the one just rebuilt, not a field of that entry.
                    serviceSetting.MainDataPc = newMainPc;
                    isChanged = true;
                    try
                    {
                        PharmHttpAgent pharmHttpAgent = new PharmHttpAgent();
                        int serviceId = int.Parse(subscriptionInfo.ServiceId);
                        String servicePassword = PasswordEncryptor.DecryptPassword(subscriptionInfo.LoginId, subscriptionInfo.ServiceId, subscriptionInfo.LoginPassword);
                        DataPcInfo dataPcInfo = new DataPcInfo(newMainPc.PcName, newMainPc.PcIpAddress, DataPcTypes.MAIN, systemUniperKey);
                        PharmDataPcResponse pharmDataPcResponse = pharmHttpAgent.UpdateDataPcInfos(new PharmDataPcRequest(serviceId, servicePassword, dataPcInfo));
                        // 동기화이든 직접지정이든 무조건 서버에 날리는것으로 한다.
                        if (pharmDataPcResponse.result.Equals("S"))
                        {
                            _logger.Info("메인 데이터 PC IP 변경 등록 성공.");
                            DataPcInfo dataPcInfotemp = pharmDataPcResponse.dataPcInfos.Find(pcInfo => pcInfo.dataPcType == DataPcTypes.MAIN);
                            // Same success handling as the registration branch: take the server's
                            // update time and tell other PCs about the new address.
                            serviceSetting.MainDataPc.RegisterTime = dataPcInfotemp.updateTime;

                            // 변경 후 내부 PC들로 데이터 PC 변경 알림.
                            broadcastChangeDataPcNotice(string.Format("약국 주 데이터 PC가 {0}({1})로 변경되었습니다.", newMainPc.PcName, newMainPc.PcIpAddress));
                        }
                        else
                        {
                            _logger.Error("메인 데이터 PC IP 변경 등록  오류. 서버 응답 코드: {0}, 서버 응답 메시지: {1}", pharmDataPcResponse.resultCode, pharmDataPcResponse.resultDesc);
                        }
                    }
                    catch (PharmWebException e)
                    {
                        _logger.Error("중앙 서버 연동에 오류가 발생함.\n" + e.InnerException.Message);
                    }
                    catch (System.Exception e)
                    {
                        _logger.Error("중앙 서버 연동에 오류가 발생함." + e.Message);
                    }
                }
            }
            if (isChanged)
            {
                // Persists whatever was changed in place above; this also runs when neither branch
                // touched anything.
                UpdateServiceSetting(serviceSetting);
            }
        }


        /// <summary>
        /// 서버에 등록된 주 데이터 PC 정보를 가져와 현재 설정과 다르면 갱신하여 저장함
        /// </summary>
        public void syncDataPcWithRemote()
        {
            // Like checkDataPcIdentity, this needs a loaded config and edits the cached setting
            // object directly.
            HNSubscriptionInfo subscriptionInfo = hnServiceConfig.HNSubscriptionInfo;
            HNServiceSetting serviceSetting = hnServiceConfig.HNServiceSetting;
            // 원격에서 데이터 PC 설정정보를 가져온다.
            PharmHttpAgent pharmHttpAgent = new PharmHttpAgent();
            // Parsing and password recovery happen before the try, so a bad service id or
            // decryption error reaches the caller.
            int serviceId = int.Parse(subscriptionInfo.ServiceId);
            String servicePassword = PasswordEncryptor.DecryptPassword(subscriptionInfo.LoginId, subscriptionInfo.ServiceId, subscriptionInfo.LoginPassword);
            PharmDataPcResponse pharmDataPcResponse = null;
            try
            {
                pharmDataPcResponse = pharmHttpAgent.GetDataPcInfos(new PharmDataPcRequest(serviceId, servicePassword));
                // Only an "F" result stops here with a logged error; any other result goes on to
                // the checks below.
                if (pharmDataPcResponse.result.Equals("F"))
                {
                    _logger.Error("서버로부터 데이터 PC 정보 가져오기 오류. 서버 응답 코드: {0}, 서버 응답 메시지: {1}", pharmDataPcResponse.resultCode, pharmDataPcResponse.resultDesc);
                    return;
                }
            }
            catch (PharmWebException e)
            {
                // A transport error is logged and not rethrown; the response stays null and the
                // check below returns.
                _logger.Error("중앙 서버 연동에 오류가 발생함.\n" + e.InnerException.Message);

            }
            catch (System.Exception e)
            {
                _logger.Error("중앙 서버 연동에 오류가 발생함." + e.Message);
            }
            // Covers a failed call, a missing list and an empty list alike: nothing is changed or
            // saved.
            if (pharmDataPcResponse == null || pharmDataPcResponse.dataPcInfos == null || pharmDataPcResponse.dataPcInfos.Count == 0)
            {
                _logger.Info("데이터 PC 원격 요청 결과 응답에서 데이터 PC 정보가 존재하지 않습니다.");
                return;
            }
            bool isChanged = false;
            //네트워크 정보중 현재 PC의 
            System.Collections.Generic.List<Computer> localComputerNetInfos = WindowsNetUtil.FindLocalComputerNetworkInfo();
            // Only the MAIN entry is used; other entries in the reply are ignored.
            DataPcInfo dataPc = pharmDataPcResponse.dataPcInfos.Find(pcInfo => pcInfo.dataPcType == DataPcTypes.MAIN);
            if (dataPc == null)
            {
                _logger.Info("원격에서 가져온 데이터 PC 정보 중에, 주 데이터 PC 설정정보가 존재하지 않습니다.");
                return;
            }

            // A server entry without a hash key is never copied, so a PC that has not registered
            // its key cannot overwrite the local choice.
            if (!String.IsNullOrEmpty(dataPc.pcHashKey))
            {
                // Copies the server's main PC when the local one is missing, has no key, or has a
                // different key; matching keys leave the local entry alone even if name or IP
                // differ.
                if ((serviceSetting.MainDataPc == null || (String.IsNullOrEmpty(serviceSetting.MainDataPc.PcHashKey))) || !dataPc.pcHashKey.Equals(serviceSetting.MainDataPc.PcHashKey))
                {
                    serviceSetting.MainDataPc = new Computer(dataPc.pcMachineName, dataPc.pcIpAddress, dataPc.pcHashKey);
                    // Register time follows the server's update time so later comparisons use the
                    // server's clock.
                    serviceSetting.MainDataPc.RegisterTime = dataPc.updateTime;
                    isChanged = true;
                 }
            }

            //isChanged 가 true이면 파일 저장.
            if (isChanged)
            {
                // Saves only when something was copied, unlike checkDataPcIdentity which always
                // saves.
                UpdateServiceSetting(serviceSetting);
            }
        }
        /// <summary>
        /// Static and independent of the cached config: it needs only the subscription passed in
        /// and returns null for any non-"S" result or any exception.
        /// </summary>
        public static HNServiceSetting getServiceSettingFromServer(HNSubscriptionInfo subscriptInfo)
        {
            // 원격에서 전산에서 지정해놓은 환경설정을 가져온다.
            // 설치 시점에서 원격 서버로부터 설정을 가져온다.
            PharmServiceSettingDownloadRequest serviceSettingDownloadRequest = new PharmServiceSettingDownloadRequest();
            serviceSettingDownloadRequest.serviceId = int.Parse(subscriptInfo.ServiceId);
            serviceSettingDownloadRequest.servicePassword = PasswordEncryptor.DecryptPassword(subscriptInfo.LoginId, subscriptInfo.ServiceId, subscriptInfo.LoginPassword);
            // Sends this machine's name with the request.
            serviceSettingDownloadRequest.requestPcName = System.Environment.MachineName;
            HNServiceSetting hnServiceSetting = null;
            try
            {
                PharmHttpAgent pharmHttpAgent = new PharmHttpAgent();
                PharmServiceSettingDownloadResponse serviceSettingDownloadResponse = pharmHttpAgent.SendServiceSettingDownloadRequest(serviceSettingDownloadRequest);
                _logger.Debug("[uploadServiceSetting]결과 - {0}, 결과코드 - {1}, 결과설명 - {2}", serviceSettingDownloadResponse.result, serviceSettingDownloadResponse.resultCode, serviceSettingDownloadResponse.resultDesc);
                if (serviceSettingDownloadResponse.result.Equals("S"))
                {
                    // Converts the server's setting shape into the local HNServiceSetting through
                    // its constructor.
                    hnServiceSetting = new HNServiceSetting(serviceSettingDownloadResponse.serviceSetting);
                }
            }
            catch (PharmWebException e)
            {
                _logger.Error(e, "[downloadServiceSetting] 서버로부터 서비스 설정을 다운로드 하는 중 에러발생함.");
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[downloadServiceSetting] 서버로부터 서비스 설정을 다운로드 하는 중 에러발생함.");
            }
            return hnServiceSetting;
        }

        /// <summary>
        /// Reacts only to notices whose message id ends with the broadcast id and whose type is
        /// "DBH", the pair that broadcastChangeDataPcNotice sends.
        /// </summary>
        public void InternalMessageHandle(InternalMessage message)
        {
            //약FC 알림 메시지에 대한 처리
            if (message.MessageHeader.MessageId.EndsWith("RPT-PHM-NTC"))
            {
                // Casts the body without a type check, so such a message must carry a
                // PharmInternalNoticeMsg.
                PharmInternalNoticeMsg internalNoticeMsg = (PharmInternalNoticeMsg)message.MessageBody;
                if (internalNoticeMsg.NoticeType.Equals("DBH"))
                {
                    _logger.Info("데이터 PC 업데이트 메시지 수신. From: {0}", message.MessageHeader.SenderPcName);
                    // The machine that sent the notice has already saved its change, so only other
                    // machines re-sync from the server.
                    if (!message.MessageHeader.SenderPcName.Equals(System.Environment.MachineName))
                    {
                        syncDataPcWithRemote();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the notice that InternalMessageHandle listens for; each receiving PC other than
        /// the sender then runs syncDataPcWithRemote.
        /// </summary>
        public static void broadcastChangeDataPcNotice(String noticeContent)
        {
            InternalMessage message = new InternalMessage("RPT-PHM-NTC");
            PharmInternalNoticeMsg pharmInternalNoticeMsg = new PharmInternalNoticeMsg();
            pharmInternalNoticeMsg.NoticeType = "DBH";
            // Local time as text, not UTC.
            pharmInternalNoticeMsg.NoticeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            pharmInternalNoticeMsg.NoticeTitle = "약국 주데이터 PC정보 변경 통지";
            pharmInternalNoticeMsg.NoticeContent = noticeContent;
            message.MessageBody = pharmInternalNoticeMsg;
            InternalMessageAgent.Broadcast(message);
        }
        /// <summary>
        /// Maps the local setting field by field into the server's shape and sends it; envelope
        /// printer name and sub data PC are not part of the upload, and the main PC is included
        /// only when set.
        /// </summary>
        public static void uploadServiceSetting(HNSubscriptionInfo subscriptInfo, HNServiceSetting newServiceSetting)
        {
            PharmServiceSetting pharmServiceSettingForServer = new PharmServiceSetting();
            pharmServiceSettingForServer.availableServices = newServiceSetting.AvailableServices;
            pharmServiceSettingForServer.lastUpdatePcName = newServiceSetting.LastUpdatePcName;
            pharmServiceSettingForServer.lastUpdateTime = newServiceSetting.LastUpdateTime;
            pharmServiceSettingForServer.noticeRecordStoreDays = newServiceSetting.NoticeRecordStoreDays;
            pharmServiceSettingForServer.serviceRecordStoreDays = newServiceSetting.ServiceRecordStoreDays;
            pharmServiceSettingForServer.printerName = newServiceSetting.PrinterName;
            pharmServiceSettingForServer.printOutputType = newServiceSetting.PrintOutputType;
            pharmServiceSettingForServer.printPaperSize = newServiceSetting.PrintPaperSize;
            pharmServiceSettingForServer.singlePagePrinting= newServiceSetting.SinglePagePrinting;
            if (newServiceSetting.MainDataPc != null)
            {
                pharmServiceSettingForServer.mainDataPc = new DataPcInfo(newServiceSetting.MainDataPc.PcName, newServiceSetting.MainDataPc.PcIpAddress, DataPcTypes.MAIN, newServiceSetting.MainDataPc.PcHashKey);
            }
            PharmServiceSettingUploadRequest serviceSettingUploadRequest = new PharmServiceSettingUploadRequest();
            serviceSettingUploadRequest.serviceId = int.Parse(subscriptInfo.ServiceId);
            // Password is recovered from the subscription's stored fields, in the same way as for
            // the other server calls.
            serviceSettingUploadRequest.servicePassword = PasswordEncryptor.DecryptPassword(subscriptInfo.LoginId, subscriptInfo.ServiceId, subscriptInfo.LoginPassword);
            serviceSettingUploadRequest.requestPcName = System.Environment.MachineName;
            serviceSettingUploadRequest.serviceSetting = pharmServiceSettingForServer;
            try
            {
                PharmHttpAgent pharmHttpAgent = new PharmHttpAgent();
                // The response is only logged at debug level; neither a failure result nor an
                // exception reaches the caller.
                PharmServiceSettingUploadResponse serviceSettingUploadResponse = pharmHttpAgent.SendServiceSettingUploadRequest(serviceSettingUploadRequest);
                _logger.Debug("[uploadServiceSetting]결과 - {0}, 결과코드 - {1}, 결과설명 - {2}", serviceSettingUploadResponse.result, serviceSettingUploadResponse.resultCode, serviceSettingUploadResponse.resultDesc);
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[uploadServiceSetting] 서버에 설정정보 업로드 중 에러발생");
            }
        }
        public static HNServiceSetting getServiceSettingFromServer()
        {
            // Uses the singleton's subscription, which reloads the file first; a missing config
            // gives null, which the overload above does not check.
            return getServiceSettingFromServer(HNConfigManager.Instance.GetSubscriptionInfo());
        }

        public static void uploadServiceSetting(HNServiceSetting newServiceSetting)
        {
            // Same reload-then-delegate pattern as the overload above, using the current
            // subscription from the file.
            uploadServiceSetting(HNConfigManager.Instance.GetSubscriptionInfo(), newServiceSetting);
        }

        /// <summary>
        /// 현재 PC가 메인 데이터 PC인지 확인
        /// </summary>
        /// <returns></returns>
        public static bool IsThisMainDataPc()
        {
            bool isMainDataPc = false;
            // 현재 PC의 네트워크 정보를 가져옴.
            System.Collections.Generic.List<Computer> localComputerNetInfos = WindowsNetUtil.FindLocalComputerNetworkInfo();
            // 설치 화면에서 설정한 값들(네트워크 정보, 유니크키, 어떤 PC를 주 데이터로 설정할 것인지, 서비스 사용 설정 정보)
            HNServiceSetting serviceSetting = HNConfigManager.Instance.GetServiceSetting();
            // Checks every local interface; any one IP equal to the main PC's IP makes this
            // machine the main PC. MainDataPc must be set, since its IP is read with no null
            // check.
            foreach (Computer netInfo in localComputerNetInfos)
            {
                if (serviceSetting.MainDataPc.PcIpAddress.Equals(netInfo.PcIpAddress))
                {
                    isMainDataPc = true;
                }
            }
            return isMainDataPc;
        }
    }
}
