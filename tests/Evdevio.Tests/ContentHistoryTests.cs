/*
 * Checks that a patient's content supply history is gathered from two places, the service server
 * and the data PC, into FrmContentSupplyHistory. It also checks that deleting the checked rows
 * removes the history from both. The test supplies one content on the server through the
 * usage-auth and result-report calls, adds one content row on the data PC, and drives the form
 * under a ModalDriver. Afterwards it queries both stores directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdevio.Data;
using Evdevio.Dialog;
using Evdevio.Message.Agent;
using Evdevio.Message.Service;
using Xunit;
using static Evdevio.Tests.PelmerelUi;

namespace Evdevio.Tests
{
    /// <summary>A patient's content supply history: the server's and the data PC's, listed and deleted.</summary>
    [Collection("ports")]
    public class ContentHistoryTests
    {
        public ContentHistoryTests()
        {
            TestHome.StartStandIn();
            TestHome.StartDataServer();
            PelHome.WriteConfig();
        }

        /// <summary>A supply of HNS_A4 content to the patient, reported to the stand-in as the closing worker does.</summary>
        private static string SupplyContentOnServer(string customerKey)
        {
            // The auth request asks for HNS_A4 for this customer. Its answer carries the
            // serviceDay, serviceSequence and hash key that the result report below echoes back.
            PharmHttpAgent agent = new PharmHttpAgent();
            ServiceUsageAuthRequest request = new ServiceUsageAuthRequest
            {
                uniqueKey = "UK-" + Guid.NewGuid(),
                serviceAuthInfo = new ServiceAuthInfo { serviceId = 1001, servicePassword = PelHome.Password, printPaperType = "PAPR", singlePagePrintFlag = "N", dtsDirectPrintFlag = "N" },
                customerInfo = new CustomerInfo { customerKey = customerKey, birthDate = "19800102", gender = "M", nativeFlag = "Y" },
                prescriptionInfo = new PrescriptionInfo { diseaseCode = "I109", prescriptionDrugList = new List<DrugUsageInfo> { new DrugUsageInfo { drugCode = "670301491" } } }
            };
            request.serviceAuthInfo.requestServiceTypeList.Add("HNS_A4");
            ServiceUsageAuthResponse auth = agent.SendServiceUsageAuthRequest(request);
            ServiceSupplyResultResponse reported = agent.SendServiceResultReport(new ServiceSupplyResultReport
            {
                serviceId = 1001, serviceDay = auth.serviceDay, serviceSequence = auth.serviceSequence, serviceUsageAuthHashKey = auth.serviceUsageAuthHashKey,
                serviceSupplyResult = new List<ServiceSupplyResult> { new ServiceSupplyResult { serviceType = "HNS_A4", outputMethod = "PRN", result = "S" } }
            });
            Assert.Equal("S", reported.result);
            // The title of the supplied content is returned so the test can find the server's row
            // in the grid.
            return auth.supplyContent.contentTitle;
        }

        [Fact]
        public void TheHistoryIsListedFromServerAndDataPcAndDeleted()
        {
            // A unique name keeps rows left by earlier runs out of the grid and out of the
            // queries.
            string name = PelHome.Unique("이력");
            DataClient client = new DataClient();
            long customerId = client.GetCustomerServiceData(new Entity.Customer { Name = name, BirthDate = "800102", GenderCode = "1" },
                new Entity.Doctor { DoctorLicenseNo = "1", HospitalOrgCode = "1" }, new List<Args.PrescriptionDrug> { new Args.PrescriptionDrug { drugCode = "X" } }).CustomerId;
            Evdevio.Data.Model.Customer customer = client.FindCustomerById(customerId);
            // The customer key is built from the name, the eight-digit birth date, "M" and "Y";
            // the same key is used below to ask the server what is left.
            string title = SupplyContentOnServer(Entity.Customer.MakeUniqueKey(name, "19800102", "M", "Y"));
            // One data PC row, dated today in yyyyMMdd form, with content sequence 77 and type
            // "HNS".
            client.UpdateCustomerContents(customerId, DateTime.Now.ToString("yyyyMMdd"), 77, "HNS");

            using (ModalDriver driver = new ModalDriver())
            using (FrmContentSupplyHistory history = new FrmContentSupplyHistory(customer))
            {
                history.Show();
                DataGridView grid = All(history).OfType<DataGridView>().Single();
                // Two rows: the server's supply and the data PC's row.
                PumpUntil(() => grid.Rows.Count == 2);
                Assert.Contains(title, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["colTitle"].Value));

                // Every row is checked, so the delete must reach both stores.
                foreach (DataGridViewRow row in grid.Rows) row.Cells["colCheck"].Value = true;
                ButtonByText(history, "선택 이력 삭제").PerformClick();
                Assert.Contains("제공이력 삭제 성공", driver.MessageBoxes);
            }

            // The search runs up to tomorrow so that today's supply falls inside it; a null list
            // counts as empty.
            ContentProvidingHistoryResponse left = new PharmHttpAgent().SendContentProvidingHistoryRequest(new ContentProvidingHistoryRequest
            {
                serviceId = 1001, servicePassword = PelHome.Password, customerKey = Entity.Customer.MakeUniqueKey(name, "19800102", "M", "Y"),
                searchStartDate = "2000-01-01", searchEndDate = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd")
            });
            Assert.Empty(left.contentPrividingHistoryList ?? new List<ContentPrividingHistory>());
            Assert.Empty(client.FindCustomerContentsList(customerId) ?? new List<Evdevio.Data.Model.CustomerContents>());
        }
    }
}
