/*
 * Holds app-wide constants (version, ports, file and key names) and builds the default database
 * path, the SQLite connection string and the broadcast address.
 */
using System;

namespace Evdevio.Global
{
    public class GlobalProperty
    {
        public static readonly string ClientAppVersion = "2.0.0";

        public static readonly int InternalMessagePort = 10550;
        public static readonly int DataServerPort = 10552;
        public static readonly int ProxyServerPort = 10554;
        public static readonly int FileServerPort = 10556;

        /// <summary>
        /// Same appSettings key that Log4NetInitializer reads, as a literal, to name the log file.
        /// </summary>
        public const string KEY_NAME_PROG_NAME           = "progname";
        public const string DEFAULT_DBFILE               = "pharmdata";
        public const string DBFILE_EXTENSION             = "db";

        public const string MIME_TYPE_JSON = "application/json";

        public const string KEY_NAME_FIREWALL_OPEN_STATUS      = "firewallOpenStatus";


        /// <summary>
        /// Reading AppDirectoryManager.Instance builds the folder tree on first use; the result is
        /// DataDir joined with "pharmdata.db".
        /// </summary>
        public static string GetDefaultDbFilename()
        {
            String dataDir = AppDirectoryManager.Instance.DataDir;
            String fileName = DEFAULT_DBFILE + "." + DBFILE_EXTENSION;

            return System.IO.Path.Combine(dataDir, fileName);
        }


        /// <summary>
        /// Where the internal notices are broadcast: the appSettings key "broadcastAddress" (runs and
        /// tests: 127.0.0.1), else the broadcast address.
        /// </summary>
        public static System.Net.IPAddress GetBroadcastAddress()
        {
            string configured = System.Configuration.ConfigurationManager.AppSettings["broadcastAddress"];
            // A missing or empty setting yields IPAddress.Broadcast; a value that is not a valid
            // address makes IPAddress.Parse throw FormatException.
            return string.IsNullOrEmpty(configured) ? System.Net.IPAddress.Broadcast : System.Net.IPAddress.Parse(configured);
        }

        public static string GetSQLiteConnectionString()
        {
            // Produces "Data Source=<DataDir>\pharmdata.db;Version=3;".
            return String.Format("Data Source={0};Version=3;", GetDefaultDbFilename());
        }
    }
}
