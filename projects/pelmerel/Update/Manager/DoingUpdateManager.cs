/*
 * Carries an update from the UI through to installation. It reports when nothing is newer and
 * shows the update details, stopping on Cancel. It then downloads files behind a loading dialog
 * and, on success, starts the downloaded setup through a delayed, hidden cmd.exe and exits the
 * application. The download delegate is handed to FrmLoading and reports back only through
 * IsDownloadSuccess, which Execute reads after the dialog closes. A WHOLE update fetches only the
 * setup entry; otherwise each listed entry whose UpdateFlag is set is fetched.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Evdevio.Dialog;
using Evdevio.Message.Agent;
using Evdevio.Update.Assem;

namespace Evdevio.Update.Manager
{
    class DoingUpdateManager
    {
        private UpdateSummary _updateSummary;

        public bool IsDownloadSuccess { get; set; }

        public DoingUpdateManager(UpdateSummary updateSummary)
        {
            _updateSummary = updateSummary;
        }

        public void Execute(Form parentForm)
        {
            if (!_updateSummary.HasUpdate)
            {
                MessageBox.Show("현재 설치되어 있는 버전이 최신 버전입니다.", "프로그램 업데이트 확인", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            FrmUpdateInfo frmUpdateInfo = new FrmUpdateInfo(_updateSummary);
            frmUpdateInfo.ShowDialog(parentForm);
            frmUpdateInfo.Dispose();
            if (frmUpdateInfo.DialogResult.Equals(DialogResult.Cancel))
            {
                return;
            }

            //업데이트 파일들 다운로드 ( showdialog 다음에 실행됨 )
            FrmLoading frmLoading = new FrmLoading("업데이트 파일 다운로드 중...",
                "최신 업데이트 프로그램 파일을 다운로드 하고 있습니다.",
                downloadUpdateFiles);
            frmLoading.ShowDialog(parentForm);
            frmLoading.Dispose();

            // The property defaults to false, so if the delegate never set it the error message is
            // shown.
            if (IsDownloadSuccess)
            {
                FrmUpdateFinalNoty frmUpdateFinalNoty = new FrmUpdateFinalNoty();
                frmUpdateFinalNoty.ShowDialog();
                frmUpdateFinalNoty.BringToFront();
                frmUpdateFinalNoty.Dispose();

                // The setup entry's DownloadAssemblyPath is set only if that entry was downloaded
                // with UpdateFlag set. In a partial update it must therefore be among
                // UpdateAssemblyInfos.
                InstallUpdate(_updateSummary.SetupAssemblyInfo.AssemblyGuid, 
                    _updateSummary.SetupAssemblyInfo.DownloadAssemblyPath,
                    _updateSummary.SetupAssemblyInfo.UpdateArgs == null ? "" : _updateSummary.SetupAssemblyInfo.UpdateArgs);
                try
                {

                    // The installer has already been launched behind the 8-second delay in
                    // InstallUpdate, which lets this process exit before setup starts.
                    Application.Exit();
                }
                catch 
                {
                    //ignore..
                }
            }
            else
            {
                MessageBox.Show("업데이트 프로그램 다운로드 중에 에러가 발생하였습니다.\r\n나중에 다시 시도하여 주십시오.", "업데이트 오류", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        private void InstallUpdate(string setupClsId, string setupFilePath, string setupArgs)
        {
            // "choice /C Y /N /D Y /T 8" waits 8 seconds and then defaults to Y, so it acts as a
            // delay. Start with an empty title then launches the quoted setup path with its
            // arguments. Example: path C:\T\setup.exe and args /q give Start "" "C:\T\setup.exe"
            // /q.
            string batchTemplate = string.Format("/C choice /C Y /N /D Y /T 8 & Start \"\" \"{0}\" {1}", setupFilePath, setupArgs);
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            processStartInfo.Arguments = batchTemplate;
            Console.Out.WriteLine(processStartInfo.Arguments);
            processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            processStartInfo.CreateNoWindow = true;
            processStartInfo.FileName = "cmd.exe";
            Process.Start(processStartInfo);
        }

        //갱신파일들 업데이트 폴더에 다운로드 (별도의 백그라운드 쓰레드내에서 수행 )
        private void downloadUpdateFiles()
        {
            //전체 업데이트 하는 경우.
            if (_updateSummary.UpdateType.Equals("WHOLE"))
            {
                downloadFiles(new List<ManagingAssemblyInfo>()
                {
                    _updateSummary.SetupAssemblyInfo
                });
            }
            else
            {
                downloadFiles(_updateSummary.UpdateAssemblyInfos);
            }

        }

        private void downloadFiles(List<ManagingAssemblyInfo> assemblyInfos)
        {
            HttpAgent httpAgent = new HttpAgent();
            //일단 TEMP 폴더에 저장..
            string tempDir = Path.Combine(Path.GetTempPath(), "heanthnavi");
            if (!Directory.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }
            
            
            // Any failure, including the MD5 mismatch thrown below, lands in the catch and sets
            // IsDownloadSuccess to false. Files already written stay in the temp folder.
            try
            {
                foreach (var assemblyInfo in assemblyInfos)
                {
                    if (!assemblyInfo.UpdateFlag)
                    {
                        continue;
                    }
                    byte[] assemBytes = httpAgent.GetResource(assemblyInfo.UpdateVersionDownloadUrl, DateTime.MinValue);
                    // A null body is treated the same as a hash mismatch.
                    if (assemBytes == null || !MatchesMD5(assemBytes, assemblyInfo.UpdateFileMD5))
                    {
                        throw new InvalidDataException("MD5 mismatch: " + assemblyInfo.AssemblyName);
                    }
                    // Files are named by AssemblyName, and WriteAllBytes overwrites, so a later
                    // download replaces an earlier copy of the same file.
                    string downloadFilePath = Path.Combine(tempDir, assemblyInfo.AssemblyName);
                    File.WriteAllBytes(downloadFilePath, assemBytes);

                    // Execute later passes this path to InstallUpdate for the setup entry.
                    assemblyInfo.DownloadAssemblyPath = downloadFilePath;
                }
                IsDownloadSuccess = true;
            }
            catch
            {
                IsDownloadSuccess = false;
            }
        }

        //다운로드 파일의 MD5 값을 서버가 알려준 값(hex 또는 base64)과 비교
        private static bool MatchesMD5(byte[] data, string expected)
        {
            // A null or empty expected value skips the check and accepts the data.
            if (string.IsNullOrEmpty(expected))
            {
                return true;
            }
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(data);
            }
            string given = expected.Trim();
            string hex = BitConverter.ToString(hash).Replace("-", "");
            // The hex form is compared ignoring case and dashes, so "AB-CD…" and "abcd…" both
            // match. The base64 form must match exactly after trimming.
            return string.Equals(given.Replace("-", ""), hex, StringComparison.OrdinalIgnoreCase)
                || string.Equals(given, Convert.ToBase64String(hash), StringComparison.Ordinal);
        }
    }
}
