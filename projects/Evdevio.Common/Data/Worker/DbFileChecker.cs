/*
 * Swaps in a pending database file when one exists, and otherwise creates an empty SQLite file if
 * none is present. For a default file name D, the file D.upd replaces D after D is moved to D.bak,
 * and any older D.bak is deleted first because File.Move fails when the destination exists.
 */
using System;
using System.IO;
using System.Data.SQLite;
using Evdevio.Global;

namespace Evdevio.Data.Worker {
    public class DbFileChecker : Evdevio.Worker.BaseWorker {
        protected override void DoWork() {

            string dbFileName = GlobalProperty.GetDefaultDbFilename();
            string dbFileName_new = String.Format("{0}.upd", dbFileName);

            if (File.Exists(dbFileName_new)) {
                try {
                    string dbFileName_bak = String.Format("{0}.bak", dbFileName);

                    if(File.Exists(dbFileName_bak)) {
                        File.Delete(dbFileName_bak);
                    }

                    // If D itself is missing, this move throws, the error is logged and D.upd
                    // stays in place; no empty database is created in that run, since the create
                    // branch runs only when D.upd is absent.
                    File.Move(dbFileName, dbFileName_bak);
                    File.Move(dbFileName_new, dbFileName);

                    _logger.Info("메인 데이터 PC에서 가져온 최신 DB 파일로 변경함.");
                } catch(System.Exception ex) {
                    _logger.Error(ex, "최신 DB 파일을 변경하는 중에 에러가 발생함.");
                }

            } else if (!File.Exists(dbFileName)) {
                // create DB file
                SQLiteConnection.CreateFile(dbFileName);

            }
        }
        
    }
}
