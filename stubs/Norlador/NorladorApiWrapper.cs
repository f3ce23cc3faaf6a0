// Stand-in for the partner dispensing software's panel API, whose database (hospital medical
// type, referral subject, post code) can't be had here. It answers from the tab-separated file
// norlador_panel.txt beside the program (shipped in stubs/Norlador), one line per doctor:
//   hospitalOrgCode <TAB> hospitalName <TAB> doctorName <TAB> medicalSubject <TAB> medicalCategory <TAB> zipCode
// A hospital is found by its code, or by its name when no line has the code. A hospital or doctor
// not in the file is answered with 0 and leaves the zip code as it was.
using System;
using System.IO;

namespace Evdevio.Norlador
{
    public static class NorladorApiWrapper
    {
        public static string PanelFileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "norlador_panel.txt"); }
        }

        public static int FindMedicalSubject(string hospitalOrgCode, string hospitalName, string doctorName)
        {
            string[] row = FindRow(f => f[0] == hospitalOrgCode && f[2] == doctorName)
                ?? FindRow(f => f[1] == hospitalName && f[2] == doctorName);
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
