// Stand-in for the partner dispensing software's panel API, whose database (hospital medical
// type, referral subject, post code) can't be had here. It answers from a tab-separated file
// <home>/data/norlador_panel.txt with the lines:
//   hospitalOrgCode <TAB> hospitalName <TAB> doctorName <TAB> medicalSubject <TAB> medicalCategory <TAB> zipCode
// A hospital or doctor not in the file is answered with 0 and leaves the zip code as it was.
using System;
using System.IO;
using Evdevio.Global;

namespace Evdevio.Norlador
{
    public static class NorladorApiWrapper
    {
        public static string PanelFileName
        {
            get { return Path.Combine(AppDirectoryManager.Instance.DataDir, "norlador_panel.txt"); }
        }

        public static int FindMedicalSubject(string hospitalOrgCode, string hospitalName, string doctorName)
        {
            string[] row = FindRow(f => f[0] == hospitalOrgCode && f[2] == doctorName);
            return row == null ? 0 : int.Parse(row[3]);
        }

        public static int FindMedicalCategory(string hospitalOrgCode, ref string zipCode)
        {
            string[] row = FindRow(f => f[0] == hospitalOrgCode);
            if (row == null) return 0;
            zipCode = row[5];
            return int.Parse(row[4]);
        }

        private static string[] FindRow(Func<string[], bool> match)
        {
            if (!File.Exists(PanelFileName)) return null;
            foreach (string line in File.ReadAllLines(PanelFileName))
            {
                string[] fields = line.Split('\t');
                if (fields.Length >= 6 && match(fields)) return fields;
            }
            return null;
        }
    }
}
