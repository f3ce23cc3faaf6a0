/*
 * Keeps one process-wide table of the program's managed files, keyed by four-letter id, each with
 * an installer GUID, file name and type, and fills in their installed versions. The table is
 * created lazily and only once, under a lock. GatheringProgramVersionInfo reads each file's
 * version from the running executable's folder, then copies the PBUI version onto the setup entry,
 * so it must run before CurrentAssemblyVersion is relied on. The entries are shared mutable
 * objects that later update steps fill with download and install data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Management;
using Evdevio.Util;
using slf4net;

namespace Evdevio.Update.Assem
{
    class ManagingAssemblyInfoHolder
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(ManagingAssemblyInfoHolder));
        //--manage all assemblies of  program ( setup itself, PBUI(pelmerel), HNWIZARD )

        public const string OBJ_TYPE_DLL = "dll";
        public const string OBJ_TYPE_EXE = "exe";
        public const string OBJ_TYPE_TXT = "txt";
        public const string OBJ_TYPE_XML = "xml";

        /// <summary>
        /// These ids are the dictionary keys. The table has entries for only eight of them, so
        /// indexing with UBSU, PBSL or UBWZ throws KeyNotFoundException.
        /// </summary>
        public const string ASSEM_ID_SETUP = "STUP";
        public const string ASSEM_ID_UB_SETUP = "UBSU";
        public const string ASSEM_ID_PBCOMM = "CMLB";
        public const string ASSEM_ID_PBNET = "NTLB";
        public const string ASSEM_ID_DTLIB = "DTLB";
        public const string ASSEM_ID_PHCOMM = "PHLB";
        public const string ASSEM_ID_PBUI = "PBUI";
        public const string ASSEM_ID_PBDATA = "PBDB";
        public const string ASSEM_ID_SVCLIB = "PBSL";
        public const string ASSEM_ID_PBWZRD = "PBWZ";
        public const string ASSEM_ID_UBWZRD = "UBWZ";

        /// <summary>
        /// CollectSetupFileInfo matches these values against the WMI Win32_Product
        /// IdentifyingNumber to find an installed product.
        /// </summary>
        public const string CLSID_SETUP = "{4B7D8AC4-391F-4D57-BEC6-E79C51BE42EA}";
        public const string CLSID_PBCOMM = "{d8fc1ce2-32da-493e-ab51-18a788ddbc93}";
        public const string CLSID_PBNET = "{034ac90c-746f-4cee-bfbf-6b7ca67f25fd}";
        public const string CLSID_DTLIB = "{846e9655-364f-4572-beac-71f0ae6a4663}";
        public const string CLSID_PHCOMM = "{26197863-dd2d-4e46-888d-631cd0f5e2a4}";
        public const string CLSID_PBUI = "{bf01c6ac-fe05-43b8-97a2-70110b3c1cbf}";
        public const string CLSID_PBDATA = "{6d849749-e582-48df-ab2f-fa4f3012240c}";
        public const string CLSID_SVCLIB = "{fe6db02b-2179-4e94-8bac-f75c9ba15d3a}";
        public const string CLSID_PBWZRD = "{c1adf647-7e78-4b9d-bbb8-b960489e8a62}";
        public const string CLSID_UBWZRD = "{b6be584e-e314-41ce-9c1d-e5988aeacbfa}";


        /// <summary>
        /// DoingUpdateManager compares UpdateType with the literal "WHOLE" rather than this
        /// constant, so the two must stay equal.
        /// </summary>
        public const string UPD_TYPE_WHOLE = "WHOLE";
        public const string UPD_TYPE_PARTIAL = "PARTIAL";
        public const string UPD_METHOD_REINST = "REINSTALL";
        public const string UPD_METHOD_REPLACE = "REINSTALL";
        public const string UPD_METHOD_NEWPUT = "NEWPUT";
        public const string UPD_METHOD_DELETE = "DELETE";


        //싱글톤

        private static volatile ManagingAssemblyInfoHolder instance;
        /// <summary>
        /// Used only while the first instance is created.
        /// </summary>
        private static object syncLock = new object();

        /// <summary>
        /// Each entry's AssemblyId repeats its key. Callers get the same entry objects, so version
        /// and update fields written through any reference are visible to every user of this table.
        /// </summary>
        internal Dictionary<string, ManagingAssemblyInfo> ManagingAssemblyInfos { get; set; }

        internal bool IsGatheringInfoCompleted { get; set; }

        /// <summary>
        /// Double-checked locking. The outer null test avoids the lock once the instance exists,
        /// and the inner test stops two threads that both saw null from each building a table. The
        /// volatile field makes the finished instance visible to other threads.
        /// </summary>
        internal static ManagingAssemblyInfoHolder Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncLock)
                    {
                        if (instance == null)
                        {
                            instance = new ManagingAssemblyInfoHolder();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// No entry has a version here. GatheringProgramVersionInfo fills them in, and the setup
        /// entry only gets the PBUI entry's value.
        /// </summary>
        private ManagingAssemblyInfoHolder()
        {
            ManagingAssemblyInfos = new Dictionary<string, ManagingAssemblyInfo>()
            {
                {ASSEM_ID_SETUP, new ManagingAssemblyInfo()
                {
                    AssemblyId = ASSEM_ID_SETUP,
                    AssemblyGuid = CLSID_SETUP, AssemblyName = "setup.exe",
                    AssemblyType = OBJ_TYPE_EXE
                }},

                {ASSEM_ID_PBCOMM, new ManagingAssemblyInfo()
                {
                    AssemblyId = ASSEM_ID_PBCOMM,
                    AssemblyGuid = CLSID_PBCOMM, AssemblyName = "PBComm.dll",
                    AssemblyType = OBJ_TYPE_DLL
                }},

                {ASSEM_ID_PBNET, new ManagingAssemblyInfo()
                {
                    AssemblyId = ASSEM_ID_PBNET,
                    AssemblyGuid = CLSID_PBNET, AssemblyName = "PBNet.dll",
                    AssemblyType = OBJ_TYPE_DLL
                }},

                {ASSEM_ID_PHCOMM, new ManagingAssemblyInfo()
                {
                    AssemblyId = ASSEM_ID_PHCOMM,
                    AssemblyGuid = CLSID_PHCOMM, AssemblyName = "PBPharmComm.dll",
                    AssemblyType = OBJ_TYPE_DLL
                }},

                {ASSEM_ID_DTLIB, new ManagingAssemblyInfo()
                {
                    AssemblyId = ASSEM_ID_DTLIB,
                    AssemblyGuid = CLSID_DTLIB, AssemblyName = "PBDataCore.dll",
                    AssemblyType = OBJ_TYPE_DLL
                }},

                {ASSEM_ID_PBUI, new ManagingAssemblyInfo()
                {
                    AssemblyId = ASSEM_ID_PBUI,
                    AssemblyGuid = CLSID_PBUI, AssemblyName = "pelmerel.exe",
                    AssemblyType = OBJ_TYPE_EXE
                }},

                {ASSEM_ID_PBDATA, new ManagingAssemblyInfo()
                {
                    AssemblyId = ASSEM_ID_PBDATA,
                    AssemblyGuid = CLSID_PBDATA, AssemblyName = "HNDataService.exe",
                    AssemblyType = OBJ_TYPE_EXE
                }},

                {ASSEM_ID_PBWZRD, new ManagingAssemblyInfo()
                {
                    AssemblyId = ASSEM_ID_PBWZRD,
                    AssemblyGuid = CLSID_PBWZRD, AssemblyName = "hnwizard.exe",
                    AssemblyType = OBJ_TYPE_EXE
                }}
            };
        }

        // 클라이언트 프로그램 정보 수집..
        public void GatheringProgramVersionInfo()
        {

            _logger.Debug("Collecting Binary Version Info\n");

            // MainModule.FileName is the full path of the running executable. The substring keeps
            // everything up to and including the last backslash, for example C:\App\app.exe gives
            // C:\App\.
            string currentPath = Process.GetCurrentProcess().MainModule.FileName;
            string workingDir = currentPath.Substring(0, currentPath.LastIndexOf("\\")+1);

            foreach (var assemblyInfo in ManagingAssemblyInfos.Values)
            {
                // The loop reads files that sit beside the executable, and the setup entry is
                // filled after the loop, so it is skipped here.
                if (assemblyInfo.AssemblyId.Equals(ASSEM_ID_SETUP))
                {
                    continue;
                }
                // Writing to the entries while enumerating Values is allowed because only
                // properties of the stored objects change, not the dictionary itself.
                assemblyInfo.CurrentAssemblyVersion =
                    AssemblyInfoFinder.FindAssemblyVersion(workingDir, assemblyInfo.AssemblyName);
                _logger.Info("{0}, {1}, {2}", assemblyInfo.AssemblyId, 
                    System.IO.Path.Combine(workingDir, assemblyInfo.AssemblyName), 
                    assemblyInfo.CurrentAssemblyVersion );
            }
            //setup 프로그램 버전은 pelmerel의 버전으로 지정한다..
            ManagingAssemblyInfos[ASSEM_ID_SETUP].CurrentAssemblyVersion =
                ManagingAssemblyInfos[ASSEM_ID_PBUI].CurrentAssemblyVersion;
            
        }

        private void BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsGatheringInfoCompleted = true;
        }

        /// <summary>
        /// Looks up an installed product by the entry's GUID through WMI and takes its Version and
        /// InstallDate. With no match the entry is left unchanged; with several matches the last
        /// one wins.
        /// </summary>
        private void CollectSetupFileInfo(ManagingAssemblyInfo assemblyInfo)
        {
            // Backslashes and single quotes are escaped so they stay inside the quoted WQL string.
            // A null GUID becomes an empty string.
            string escapedGuid = (assemblyInfo.AssemblyGuid ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
            ManagementObjectSearcher searcher =
                new ManagementObjectSearcher("SELECT * FROM Win32_Product where IdentifyingNumber = '" +
                        escapedGuid + "'");

            foreach (ManagementObject queryObj in searcher.Get())
            {
                // Version.Parse throws on a missing or malformed Version value, which ends the
                // loop with an exception.
                assemblyInfo.CurrentAssemblyVersion = Version.Parse((string) queryObj["Version"]);
                assemblyInfo.InstallDate = (string) queryObj["InstallDate"];
            }
        }

    }
}
