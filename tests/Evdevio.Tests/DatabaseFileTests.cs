/*
 * Checks both halves of the database file update. The file transfer worker copies the main PC's
 * database next to the local one, and DbFileChecker swaps a larger .upd copy in, keeping the old
 * file as .bak.
 */
using System;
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
                // The worker type, its constructor and its method are not public, so they are
                // reached by reflection; the method is called with a null argument.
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
            // The .upd copy is the current file plus 4096 zero bytes, so it is larger than the
            // database.
            File.WriteAllBytes(dbFile + ".upd", copy.Concat(new byte[4096]).ToArray());
            new DbFileChecker().Work();
            Assert.False(File.Exists(dbFile + ".upd"));
            Assert.Equal(copy.Length + 4096, new FileInfo(dbFile).Length);
            Assert.Equal(copy, File.ReadAllBytes(dbFile + ".bak"));
            // Writing the original bytes back leaves the database as it was for later tests.
            File.WriteAllBytes(dbFile, copy);
        }
    }
}
