/*
 * Exercises DataClient against the data server started before each test. It covers a customer
 * created by GetCustomerServiceData and found again with its earlier drugs, saved customer and
 * doctor restrictions, customer contents, pharmacist records, and refusal when no data PC is
 * configured. Each test works on its own names or keys. The test that clears the main data PC
 * setting restores it in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using Evdevio.Args;
using Evdevio.Config;
using Evdevio.Entity;
using Evdevio.Data;
using Evdevio.Data.Model;
using Customer = Evdevio.Data.Model.Customer;
using Evdevio.Message.Internal;
using Xunit;

namespace Evdevio.Tests
{
    /// <summary>
    /// The "ports" collection makes xUnit run these tests one after another with the other members
    /// of the collection, never alongside them.
    /// </summary>
    [Collection("ports")]
    public class DataServiceTests
    {
        public DataServiceTests()
        {
            TestHome.StartDataServer();
        }

        private static List<PrescriptionDrug> Drugs(params string[] codes)
        {
            return codes.Select(c => new PrescriptionDrug { drugCode = c }).ToList();
        }

        /// <summary>
        /// Polls the doctor_prescript_drug table in the same SQLite file the data server uses, up
        /// to 50 times at 100 ms (about five seconds). On timeout it returns without error, leaving
        /// the asserts that follow to fail.
        /// </summary>
        private static void WaitForStoredPrescription(long customerId)
        {
            for (int i = 0; i < 50; i++)
            {
                using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection(Evdevio.Global.GlobalProperty.GetSQLiteConnectionString()))
                {
                    connection.Open();
                    System.Data.SQLite.SQLiteCommand count = new System.Data.SQLite.SQLiteCommand("SELECT COUNT(*) FROM doctor_prescript_drug WHERE customer_id = @id", connection);
                    count.Parameters.AddWithValue("@id", customerId);
                    if ((long)count.ExecuteScalar() > 0) return;
                }
                System.Threading.Thread.Sleep(100);
            }
        }

        [Fact]
        public void CustomerIsCreatedWithItsDrugHistoryAndFoundAgain()
        {
            Entity.Customer customer = new Entity.Customer { Name = "김환자", BirthDate = "800101", GenderCode = "1" };
            Entity.Doctor doctor = new Entity.Doctor { DoctorLicenseNo = "12345", HospitalOrgCode = "31200011" };
            DataClient client = new DataClient();

            // The first call creates the customer, so it gets a positive id and has no earlier
            // drugs.
            CustomerServiceData first = client.GetCustomerServiceData(customer, doctor, Drugs("A1", "B2"));
            Assert.True(first.CustomerId > 0);
            Assert.Empty(first.PrevPrescriptDrugs ?? new List<string>());
            // The server answers first and stores the prescription's drugs afterwards.
            WaitForStoredPrescription(first.CustomerId);

            // The second call finds the same customer. Its previous drugs are the first
            // prescription's A1 and B2, and its per-drug dates list only B2, the code both
            // prescriptions share.
            CustomerServiceData second = client.GetCustomerServiceData(customer, doctor, Drugs("B2", "C3"));
            Assert.Equal(first.CustomerId, second.CustomerId);
            Assert.Equal(new[] { "A1", "B2" }, second.PrevPrescriptDrugs);
            Assert.Equal(new[] { "B2" }, second.DrugPrescriptDates.Select(d => d.DrugCode));

            Customer found = client.FindCustomerById(first.CustomerId);
            Assert.Equal("김환자", found.Name);
            Assert.Equal(first.CustomerId, client.FindCustomerByInfo("김환자", "800101", "1").Single().CustomerId);
            // An unknown id gives null, while a search with another gender code gives null or an
            // empty list.
            Assert.Null(client.FindCustomerById(first.CustomerId + 1000));
            Assert.Empty(client.FindCustomerByInfo("김환자", "800101", "2") ?? new List<Customer>());
        }

        [Fact]
        public void CustomerRestrictionIsSaved()
        {
            DataClient client = new DataClient();
            long id = client.GetCustomerServiceData(new Entity.Customer { Name = "이제한", BirthDate = "900202", GenderCode = "2" },
                new Entity.Doctor { DoctorLicenseNo = "1", HospitalOrgCode = "1" }, Drugs("X")).CustomerId;
            Customer customer = client.FindCustomerById(id);
            customer.RestrictServices = "HNS_A4";
            customer.Memo = "메모";
            // The restriction and the memo are saved by one update and read back through a fresh
            // lookup.
            Assert.Equal("S", client.UpdateCustomerServiceData(customer).Result);

            Customer saved = client.FindCustomerById(id);
            Assert.Equal("HNS_A4", saved.RestrictServices);
            Assert.Equal("메모", saved.Memo);
        }

        [Fact]
        public void DoctorRestrictionIsInsertedThenUpdated()
        {
            DataClient client = new DataClient();
            DoctorRestrictService doctor = new DoctorRestrictService { HospitalCode = "H100", DoctorNo = "D7", HospitalName = "좋은의원", DoctorName = "박의사", RestrictServices = "DTS_A4" };
            // The first update inserts the row for H100/D7 and the second changes it; the single
            // match by name afterwards shows that no second row was added.
            Assert.Equal("S", client.UpdateDoctorServiceData(doctor).Result);
            doctor.RestrictServices = "HNS_A4";
            Assert.Equal("S", client.UpdateDoctorServiceData(doctor).Result);

            Assert.Equal("HNS_A4", client.FindDoctorServiceByPKs("H100", "D7").RestrictServices);
            Assert.Single(client.FindDoctorServiceByInfo("박의사", "좋은의원"));
        }

        [Fact]
        public void CustomerContentsAreAddedFoundAndDeleted()
        {
            DataClient client = new DataClient();
            // Contents are stored by customer id alone; id 501 is never created as a customer.
            Assert.Equal("S", client.UpdateCustomerContents(501, "20261213", 1, "HNS").Result);
            Assert.Equal("S", client.UpdateCustomerContents(501, "20261213", 2, "HNS").Result);
            Assert.Equal(2, client.FindCustomerContentsList(501).Count);

            // Deleting by id, date and sequence 1 leaves only sequence 2.
            Assert.Equal("S", client.DeleteCustomerContents(501, "20261213", 1).Result);
            Assert.Equal(new long[] { 2 }, client.FindCustomerContentsList(501).Select(c => c.ContentSeq));
        }

        [Fact]
        public void PharmacistIsAddedEditedAndDeleted()
        {
            DataClient client = new DataClient();
            // Adding an existing name still answers S, and the lookup afterwards finds one row, so
            // the second call inserted nothing.
            Assert.Equal("S", client.CheckExistsAndInsertPharmacist("최약사").Result);
            Assert.Equal("S", client.CheckExistsAndInsertPharmacist("최약사").Result);
            Pharmacist pharmacist = client.FindPharmacistsByName("최약사").Single();

            pharmacist.AliasName = "최";
            Assert.Equal("S", client.UpdatePharmacistInfo(pharmacist).Result);
            Assert.Equal("최", client.FindAllPharmacistList().Single(p => p.PharmacistId == pharmacist.PharmacistId).AliasName);

            Assert.Equal("S", client.DeletePharmacistInfo(pharmacist).Result);
            // After deletion the lookup returns null rather than an empty list, and deleting again
            // fails with CNTN0404.
            Assert.Null(client.FindPharmacistsByName("최약사"));
            GeneralRspMsg again = client.DeletePharmacistInfo(pharmacist);
            Assert.Equal("F", again.Result);
            Assert.Equal("CNTN0404", again.ResultCode);
        }

        [Fact]
        public void WithoutADataPcInTheConfigRequestsAreRefused()
        {
            HNServiceSetting setting = HNConfigManager.Instance.GetServiceSetting();
            Computer mainPc = setting.MainDataPc;
            // The ping first succeeds with the configured main data PC, so the refusals below come
            // only from clearing it.
            Assert.True(new DataClient().SendPingToMainPC());
            setting.MainDataPc = null;
            try
            {
                Assert.False(new DataClient().SendPingToMainPC());
                // Without a main data PC the ping answers false, while other calls throw
                // SettingsPropertyNotFoundException.
                Assert.Throws<System.Configuration.SettingsPropertyNotFoundException>(() => new DataClient().FindAllPharmacistList());
            }
            finally
            {
                setting.MainDataPc = mainPc;
            }
        }
    }
}
