using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using Evdevio.Data.Worker;
using Evdevio.Global;
using Evdevio.Transfer.Server;
using Xunit;

namespace Evdevio.Tests
{
    [Collection("ports")]
    public class DatabaseFileTests
    {
        private static string[] Tables()
        {
            using (SQLiteConnection connection = new SQLiteConnection(GlobalProperty.GetSQLiteConnectionString()))
            {
                connection.Open();
                SQLiteDataReader reader = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY name", connection).ExecuteReader();
                var names = new System.Collections.Generic.List<string>();
                while (reader.Read()) names.Add((string)reader["name"]);
                return names.Where(n => !n.StartsWith("sqlite_")).ToArray();
            }
        }

        [Fact]
        public void SchemaIsCreatedFromTheEmbeddedResource()
        {
            TestHome.StartDataServer();
            Assert.Equal(new[] { "customer", "customer_contents", "customer_drug", "doctor_prescript_drug", "doctor_restrict_service", "pharmacist_info" }, Tables());
        }

        [Fact]
        public void DatabaseIsCopiedFromTheMainPcAndSwappedInAtTheNextStart()
        {
            TestHome.StartDataServer();
            string dbFile = GlobalProperty.GetDefaultDbFilename();
            File.Delete(dbFile + ".dbt");
            FileTransferServer fileServer = new FileTransferServer();
            fileServer.StartService();
            try
            {
                System.Threading.Thread.Sleep(300);
                Type workerType = typeof(Evdevio.Data.Manager.DataServiceManager).Assembly.GetType("Evdevio.Transfer.Worker.FileTransferWorker");
                object worker = Activator.CreateInstance(workerType, true);
                workerType.GetMethod("GetDataFileFromeMainPc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(worker, new object[] { null });

                // The main PC serves this same file, so the copy is not larger: it is kept aside as .dbt.
                Assert.Equal(File.ReadAllBytes(dbFile), File.ReadAllBytes(dbFile + ".dbt"));
            }
            finally
            {
                fileServer.StopService();
            }

            // A larger copy left as .upd replaces the database at the next start.
            byte[] copy = File.ReadAllBytes(dbFile);
            File.WriteAllBytes(dbFile + ".upd", copy.Concat(new byte[4096]).ToArray());
            new DbFileChecker().Work();
            Assert.False(File.Exists(dbFile + ".upd"));
            Assert.Equal(copy.Length + 4096, new FileInfo(dbFile).Length);
            Assert.Equal(copy, File.ReadAllBytes(dbFile + ".bak"));
            File.WriteAllBytes(dbFile, copy);
        }
    }
}
