/*
 * Reports the versions of the managed programs to an update server and turns the reply into an
 * UpdateSummary describing what must be downloaded. Execute calls GetUpdateInfoFromServer, which
 * builds one version entry per value in the AssemblyInfos dictionary and sends them as a single
 * request. Execute then writes the server's update data back onto those same ManagingAssemblyInfo
 * objects, so the caller's dictionary entries are changed in place. A "WHOLE" reply uses only the
 * "STUP" program; any other reply records every program the server returns. UpdateSummary stays
 * null until Execute has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Reflection;
using Evdevio.Message.Agent;
using Evdevio.Message.Service;
using Evdevio.Update.Assem;

namespace Evdevio.Update.Manager
{
    class UpdateCheckManager
    {
        /// <summary>
        /// Must hold an integer string, because it is parsed with int.Parse when the request is
        /// built.
        /// </summary>
        private string ServiceId;
        /// <summary>
        /// Keyed by program id; its values are both reported to the server and updated by Execute.
        /// </summary>
        private Dictionary<string, ManagingAssemblyInfo> AssemblyInfos;

        /// <summary>
        /// Replaced with a new instance on every Execute call.
        /// </summary>
        public UpdateSummary UpdateSummary;

        public UpdateCheckManager(string serviceId,Dictionary<string, ManagingAssemblyInfo> assemblyInfos)
        {
            ServiceId = serviceId;
            AssemblyInfos = assemblyInfos;
        }

        //서버에 사용중인 소프트웨어들의 버전정보를 게시하고 갱신이 필요한 파일 확인
        public void Execute()
        {
            // 부분 갱신인지 전체 갱신인지 서버에 확인 --> 부분갱신이면 UpdateSummary에 부분갱신 파일목록 박아줌 ( 다운로드하는데 사용 )
            //서버에 사용중인 소프트웨어들 버전 정보 게시하고 사용할 응답 받아옴.
            ClientProgramUpdateResponse clientProgramUpdateResponse = GetUpdateInfoFromServer();
            //Http GET 방식으로 이제 DOWNLOAD 하면됨.
            UpdateSummary = new UpdateSummary();
            // Stays false when the response is null or its updateCount is zero or less.
            UpdateSummary.HasUpdate = false;
            if (clientProgramUpdateResponse != null && clientProgramUpdateResponse.updateCount > 0)
            {
                UpdateSummary.UpdateType = clientProgramUpdateResponse.updateType;
                UpdateSummary.UpdateDetails = clientProgramUpdateResponse.updateDetails;
                //전체 업데이트인경우..
                if (clientProgramUpdateResponse.updateType.Equals("WHOLE"))
                {
                    // The indexer throws KeyNotFoundException when no "STUP" entry exists, even if
                    // the reply contains no STUP item.
                    var assemInfo = AssemblyInfos["STUP"];
                    ClientProgramUpdate clientProgramUpdate = null;
                    // Takes the first item whose progId is "STUP"; any later duplicates are
                    // ignored.
                    foreach (var clientProgramUpdateData in clientProgramUpdateResponse.updateInfos)
                    {
                        if (clientProgramUpdateData.progId.Equals("STUP"))
                        {
                            clientProgramUpdate = clientProgramUpdateData;
                            break;
                        }
                    }
                    if (clientProgramUpdate != null)
                    {
                        UpdateSummary.HasUpdate = true;
                        // Version.Parse throws if the server sends a malformed version string.
                        assemInfo.UpdateAssemblyVersion = Version.Parse(clientProgramUpdate.progVersion);
                        assemInfo.UpdateVersionDownloadUrl = clientProgramUpdate.downloadUrl;
                        assemInfo.UpdateMethod = clientProgramUpdate.updateMethod;
                        assemInfo.UpdateFileMD5 = clientProgramUpdate.md5;
                        assemInfo.UpdateArgs = clientProgramUpdate.installArgs;
                        assemInfo.UpdateFlag = true;
                        UpdateSummary.SetupAssemblyInfo = assemInfo;
                    }

                }
                else
                {
                    foreach (var clientProgramUpdateData in clientProgramUpdateResponse.updateInfos)
                    {
                        ManagingAssemblyInfo assemInfo;
                        // A program the server lists but the dictionary lacks gets a new info
                        // object named after the reply's file name. It goes into the summary only,
                        // not into the dictionary.
                        if (!AssemblyInfos.TryGetValue(clientProgramUpdateData.progId, out assemInfo))
                        {
                            assemInfo = new ManagingAssemblyInfo();
                            assemInfo.AssemblyName = clientProgramUpdateData.progFileName;
                        }
                        assemInfo.UpdateAssemblyVersion = Version.Parse(clientProgramUpdateData.progVersion);
                        assemInfo.UpdateVersionDownloadUrl = clientProgramUpdateData.downloadUrl;
                        assemInfo.UpdateMethod = clientProgramUpdateData.updateMethod;
                        assemInfo.UpdateFileMD5 = clientProgramUpdateData.md5;
                        assemInfo.UpdateArgs = clientProgramUpdateData.installArgs;
                        if (!assemInfo.UpdateAssemblyVersion.Equals(assemInfo.CurrentAssemblyVersion))
                        {
                            assemInfo.UpdateFlag = true;
                            UpdateSummary.HasUpdate = true;
                        }
                        // Added even when the versions match, so the list can hold entries whose
                        // UpdateFlag was not set here.
                        UpdateSummary.UpdateAssemblyInfos.Add(assemInfo);
                    }
                }
            }
 
        }

        private ClientProgramUpdateResponse GetUpdateInfoFromServer()
        {
            //make request

            ClientProgramVersion[] programVersions = new ClientProgramVersion[AssemblyInfos.Count()];
            // Fills the array in the dictionary's enumeration order.
            int i = 0;
            foreach (var managingassemblyInfo in AssemblyInfos.Values)
            {
                ClientProgramVersion version = new ClientProgramVersion();
                version.progId = managingassemblyInfo.AssemblyId;
                if (managingassemblyInfo.CurrentAssemblyVersion == null)
                {
                    // Setup and PBUI entries with no recorded version report the version of the
                    // running assembly.
                    if (managingassemblyInfo.AssemblyId.Equals(ManagingAssemblyInfoHolder.ASSEM_ID_SETUP)
                        || managingassemblyInfo.AssemblyId.Equals(ManagingAssemblyInfoHolder.ASSEM_ID_PBUI))
                    {
                        version.progVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    }
                    else
                    {
                        version.progVersion = managingassemblyInfo.CurrentAssemblyVersion != null
                            ? managingassemblyInfo.CurrentAssemblyVersion.ToString()
                            : "0.0.0.1";
                    }
                }
                else
                {
                    version.progVersion = managingassemblyInfo.CurrentAssemblyVersion.ToString();
                }
                
                
                version.assemblyName = managingassemblyInfo.AssemblyName;
                version.installTime = managingassemblyInfo.InstallDate;
                programVersions[i++] = version;
            }

            ClientProgramUpdateRequest request = new ClientProgramUpdateRequest();
            // Throws FormatException if ServiceId is not numeric.
            request.serviceId = int.Parse(ServiceId);
            request.programVersion = programVersions;

            //서버에 프로그램 버전 게시하였으니, 업데이트가 있으면 갱신 파일 내려달라고 하고 없으면 그냥 종료..

            PharmHttpAgent pharmHttpAgent = new PharmHttpAgent();


            // A null result is treated by Execute as no update.
            ClientProgramUpdateResponse clientProgramUpdateResponse = pharmHttpAgent.SendClientUpdateRequest(request);

            return clientProgramUpdateResponse;
        }
    }
}
