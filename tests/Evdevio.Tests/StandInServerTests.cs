using System;
using System.Collections.Generic;
using System.Linq;
using Evdevio.Message.Agent;
using Evdevio.Message.Service;
using Evdevio.Types;
using Xunit;

namespace Evdevio.Tests
{
    /// <summary>The project's PharmHttpAgent against the stand-in service server on this machine.</summary>
    [Collection("ports")]
    public class StandInServerTests
    {
        private const int ServiceId = 1001;
        private const string Password = "pharm#2024";
        private readonly PharmHttpAgent agent = new PharmHttpAgent();

        public StandInServerTests()
        {
            TestHome.StartStandIn();
        }

        [Fact]
        public void JoinAuthChecksTheCredentials()
        {
            SubscriptionAuthResponse joined = agent.SendSubscriptionAuthRequest(new SubscriptionAuthRequest { loginId = "hnpharm01", loginPassword = Password });
            Assert.Equal("S", joined.result);
            Assert.Equal(ServiceId, joined.serviceId);
            Assert.Equal(new[] { "DTS_ENVL", "DTS_A4", "HNS_A4" }, joined.pricePlanProductList.Select(p => p.productCode));

            Assert.Equal("F", agent.SendSubscriptionAuthRequest(new SubscriptionAuthRequest { loginId = "hnpharm01", loginPassword = "wrong" }).result);
        }

        [Fact]
        public void UsageAuthAnswersEachRequestedServiceByTheProducts()
        {
            ServiceUsageAuthRequest request = new ServiceUsageAuthRequest
            {
                uniqueKey = "UK-" + Guid.NewGuid(),
                serviceAuthInfo = new ServiceAuthInfo { serviceId = ServiceId, servicePassword = Password, printPaperType = "PAPR", singlePagePrintFlag = "N", dtsDirectPrintFlag = "N" },
                customerInfo = new CustomerInfo { customerKey = "CUST-T", birthDate = "19800102", gender = "M", nativeFlag = "Y" },
                prescriptionInfo = new PrescriptionInfo { diseaseCode = "I109", prescriptionDrugList = new List<DrugUsageInfo> {
                    new DrugUsageInfo { drugCode = "670301491", drugName = "로르탄에스정", drugTakingDays = 10, drugTakingCountAday = 1, drugTakingAmount = 1f } } }
            };
            request.serviceAuthInfo.requestServiceTypeList.AddRange(new[] { "DTS_A4", "HNS_B5" });
            ServiceUsageAuthResponse auth = agent.SendServiceUsageAuthRequest(request);

            Assert.Equal("S", auth.authResult);
            ServiceSupplyInfo supply = Assert.Single(auth.serviceSupplyInfoList);
            Assert.Equal("DTS_A4", supply.serviceType);
            string html = agent.SendHtmlServiceRequestMessge(supply.serviceUrl, new ServiceRequestMessage
            {
                serviceId = ServiceId, serviceDay = auth.serviceDay, serviceSequence = auth.serviceSequence, serviceUsageAuthHashKey = auth.serviceUsageAuthHashKey
            });
            Assert.Contains("로르탄에스정", html);

            request.serviceAuthInfo.servicePassword = "wrong";
            Assert.Equal("F", agent.SendServiceUsageAuthRequest(request).authResult);
        }

        [Fact]
        public void SettingsAndDataPcsComeBackAsUploaded()
        {
            PharmServiceSetting setting = new PharmServiceSetting { availableServices = new[] { "DTS_A4" }, printerName = "PDF", serviceRecordStoreDays = 45 };
            Assert.Equal("S", agent.SendServiceSettingUploadRequest(new PharmServiceSettingUploadRequest { serviceId = ServiceId, servicePassword = Password, requestPcName = "PC1", serviceSetting = setting }).result);
            PharmServiceSettingDownloadResponse downloaded = agent.SendServiceSettingDownloadRequest(new PharmServiceSettingDownloadRequest(ServiceId, Password));
            Assert.Equal(45, downloaded.serviceSetting.serviceRecordStoreDays);
            Assert.Equal("PDF", downloaded.serviceSetting.printerName);

            agent.UpdateDataPcInfos(new PharmDataPcRequest(ServiceId, Password, new DataPcInfo("PC1", "127.0.0.1", DataPcTypes.MAIN, "HASH1")));
            PharmDataPcResponse pcs = agent.GetDataPcInfos(new PharmDataPcRequest(ServiceId, Password));
            Assert.Equal("HASH1", pcs.dataPcInfos.Single(pc => pc.dataPcType == DataPcTypes.MAIN).pcHashKey);
            Assert.Empty(agent.DeleteDataPcInfos(new PharmDataPcRequest(ServiceId, Password, new DataPcInfo { dataPcType = DataPcTypes.MAIN })).dataPcInfos);
        }

        [Fact]
        public void UpdateCheckOffersOnlyNewerPrograms()
        {
            ClientProgramUpdateResponse update = agent.SendClientUpdateRequest(new ClientProgramUpdateRequest { serviceId = ServiceId, programVersion = new[] {
                new ClientProgramVersion { progId = "STUP", progVersion = "1.5.0.0" }, new ClientProgramVersion { progId = "PBDB", progVersion = "2.0.0.0" } } });
            Assert.Equal(1, update.updateCount);
            Assert.Equal("STUP", update.updateInfos.Single().progId);
            Assert.NotNull(new HttpAgent().GetResource(update.updateInfos[0].downloadUrl, new DateTime(2000, 1, 1)));
        }
    }
}
