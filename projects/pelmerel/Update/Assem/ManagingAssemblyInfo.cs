using System;

namespace Evdevio.Update.Assem
{
    public class ManagingAssemblyInfo
    {
        public string AssemblyId { get; set; }
        public string AssemblyGuid { get; set; }
        public string AssemblyName { get; set; }
        public string AssemblyType { get; set; }
        public string InstallDate { get; set; }
        public Version CurrentAssemblyVersion { get; set; }

        public bool UpdateFlag { get; set; }
        public Version UpdateAssemblyVersion { get; set; }
        public string UpdateVersionDownloadUrl { get; set; }
        public string UpdateMethod { get; set; }
        public string UpdateFileMD5 { get; set; }
        public string UpdateArgs { get; set; }
        public string DownloadAssemblyPath { get; set; }

    }
}
