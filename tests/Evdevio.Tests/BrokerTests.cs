/*
 * End-to-end tests of EvdevioSvcBroker.RequestEvdevioService. Each test serializes a Prescription
 * and the fixed drug list to JSON, sends them through Request, and checks the parsed
 * PharmServiceResult. The constructor starts the local service server, the data server and the
 * proxy, then narrows the shared service setting, so every test begins from that state. Tests that
 * change shared state (the login password, a doctor's restriction, the proxy address file) put it
 * back in a finally block. A dialog the broker opens blocks the request, so the dialog tests start
 * an answering thread before calling Request and join it afterwards. The "ports" collection keeps
 * xUnit from running these tests alongside the other classes in it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using Evdevio.Args;
using Evdevio.Config;
using Evdevio.Data;
using Evdevio.Global;
using Xunit;

namespace Evdevio.Tests
{
    /// <summary>
    /// The dispensing software's call through the broker, pelmerel's proxy and the service worker
    /// chain, with the data service and the stand-in server on this machine.
    /// </summary>
    [Collection("ports")]
    public class BrokerTests
    {
        /// <summary>
        /// One serializer serves every test: it writes the prescription and the drug list as the
        /// JSON strings the broker takes, and reads its JSON answer back.
        /// </summary>
        private static readonly JavaScriptSerializer json = new JavaScriptSerializer();

        /// <summary>
        /// xUnit builds a new instance for each test, so the servers are started and the setting is
        /// narrowed again before every test.
        /// </summary>
        public BrokerTests()
        {
            TestHome.StartStandIn();
            TestHome.StartDataServer();
            TestHome.StartProxy();
            // The setting object from the config manager singleton is changed in place; the broker
            // must read this same object for the restriction to DTS_ENVL to reach it.
            HNServiceSetting setting = HNConfigManager.Instance.GetServiceSetting();
            // Only the data output: the print and image outputs need a WebBrowser that Mono can't render.
            setting.AvailableServices = new[] { "DTS_ENVL" };
            setting.ServiceLimitUnnotice = true;
        }

        /// <summary>
        /// Builds a prescription the broker accepts, with only the patient name varying;
        /// PelmerelPageTests reuses it through this internal method. Tests that need another value,
        /// such as a bad birth day or another hospital, change the returned object before sending
        /// it.
        /// </summary>
        internal static Prescription NewPrescription(string patientName)
        {
            return new Prescription
            {
                version = "2.1", receiptNo = "R-1", patientName = patientName, patientBirthDay = "800102", firstDigitOfRegNo = '1',
                dosageDays = 10, drugFillupDay = "20261213", prescriptionIssueNo = "2026121300001", pharmacistName = "최약사",
                hospitalName = "예시의원", hospitalOrganizationCode = "31200011", doctorName = "박의사", doctorLicenseNo = "12345"
            };
        }

        /// <summary>
        /// The two drugs sent with every request; the success test expects the guide list in this
        /// same order of drug codes.
        /// </summary>
        private static readonly List<PrescriptionDrug> drugs = new List<PrescriptionDrug>
        {
            new PrescriptionDrug { drugCode = "670301491", drugName = "로르탄에스정", drugTakingDays = 10, drugTakingCountAday = 1, drugTakingAmount = 1 },
            new PrescriptionDrug { drugCode = "649001351", drugName = "삐아제정", drugTakingDays = 10, drugTakingCountAday = 3, drugTakingAmount = 1 }
        };

        /// <summary>
        /// Sends one request through a new broker with service id "1001" and its password, and
        /// returns the parsed answer. The call blocks until the broker answers, including while a
        /// dialog it opened waits for the pharmacist.
        /// </summary>
        internal static PharmServiceResult Request(Prescription prescription)
        {
            string answer = new EvdevioSvcBroker().RequestEvdevioService("1001", "pharm#2024", json.Serialize(prescription), json.Serialize(drugs));
            return json.Deserialize<PharmServiceResult>(answer);
        }

        [Fact]
        public void PrescriptionIsAnsweredWithGuidesBuiltFromItsDrugs()
        {
            PharmServiceResult result = Request(NewPrescription("정요청"));

            // With only DTS_ENVL available, a success must carry the DTS_ENVL data result type and
            // one guide per sent drug.
            Assert.Equal("S", result.serviceResult);
            Assert.Equal((int)ServiceResultType.DTS_ENVL_DATA, result.serviceResultType);
            Assert.Equal(new[] { "670301491", "649001351" }, result.drugTakingGuideList.Select(g => g.drugCode));
        }

        [Fact]
        public void AValueErrorInThePrescriptionIsRefused()
        {
            Prescription prescription = NewPrescription("값오류");
            // Four characters where NewPrescription gives six, so the broker refuses the request
            // with REQUEST_VALUE_ERROR.
            prescription.patientBirthDay = "1980";
            PharmServiceResult result = Request(prescription);

            Assert.Equal("F", result.serviceResult);
            Assert.Equal((int)ServiceResultCode.REQUEST_VALUE_ERROR, result.reasonCode);
        }

        [Fact]
        public void RefusedUsageAuthIsAnswered()
        {
            HNSubscriptionInfo subscription = HNConfigManager.Instance.GetSubscriptionInfo();
            string password = subscription.LoginPassword;
            // The stored password is replaced by an encrypted wrong one so the server refuses the
            // usage auth. The finally block restores it, since every later request in the process
            // uses this same subscription object.
            subscription.LoginPassword = Evdevio.Encrypt.PasswordEncryptor.EncryptPassword("hnpharm01", "1001", "wrong#pass1");
            try
            {
                PharmServiceResult result = Request(NewPrescription("인증실패"));
                Assert.Equal("F", result.serviceResult);
                Assert.Equal((int)PharmacyResultCode.PC_ERR_01_AUTH_FAIL, result.reasonCode);
            }
            finally
            {
                subscription.LoginPassword = password;
            }
        }

        [Fact]
        public void ServicesRestrictedForThePatientOrTheDoctorAreNotSupplied()
        {
            DataClient client = new DataClient();
            // GetCustomerServiceData creates the patient on the data PC if it is missing, so the
            // restriction below has a row to change.
            client.GetCustomerServiceData(new Entity.Customer { Name = "제한환자", BirthDate = "800102", GenderCode = "1" },
                new Entity.Doctor { DoctorLicenseNo = "12345", HospitalOrgCode = "31200011" }, drugs);
            Evdevio.Data.Model.Customer customer = client.FindCustomerByInfo("제한환자", "800102", "1").Single();
            // DTS_ENVL is the only service the constructor left available, so restricting it
            // leaves nothing to supply: the answer is F with no guide list.
            customer.RestrictServices = "DTS_ENVL";
            client.UpdateCustomerServiceData(customer);

            PharmServiceResult restricted = Request(NewPrescription("제한환자"));
            Assert.Equal("F", restricted.serviceResult);
            Assert.Null(restricted.drugTakingGuideList);

            // The hospital code and license number match NewPrescription's doctor, so this
            // restriction also refuses a patient who has none of their own.
            client.UpdateDoctorServiceData(new Evdevio.Data.Model.DoctorRestrictService { HospitalCode = "31200011", DoctorNo = "12345", DoctorName = "박의사", RestrictServices = "DTS_ENVL" });
            try
            {
                Assert.Equal("F", Request(NewPrescription("다른환자")).serviceResult);
            }
            finally
            {
                // An empty restriction list lifts the doctor's restriction again; without it,
                // every later test using NewPrescription's doctor would be refused.
                client.UpdateDoctorServiceData(new Evdevio.Data.Model.DoctorRestrictService { HospitalCode = "31200011", DoctorNo = "12345", DoctorName = "박의사", RestrictServices = "" });
            }
        }

        /// <summary>
        /// Waits up to ten seconds for a dialog to open, then answers it on its own thread the way the
        /// pharmacist would. False when no such dialog opened.
        /// </summary>
        private static bool AnswerWhenOpen(System.Func<System.Windows.Forms.Form, bool> match, System.Action<System.Windows.Forms.Form> answer)
        {
            // 100 rounds of 100 ms make the ten seconds. The search goes through
            // Application.OpenForms, so only forms already shown are found.
            for (int i = 0; i < 100; i++)
            {
                System.Windows.Forms.Form dialog = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(match);
                if (dialog != null)
                {
                    System.Threading.Thread.Sleep(200);
                    // Invoke runs the answer on the dialog's own UI thread, as WinForms controls
                    // require, and returns only after the answer has run.
                    dialog.Invoke((System.Action)(() => answer(dialog)));
                    return true;
                }
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>Answers the duplicate-request dialog the way the pharmacist would, once it opens.</summary>
        private static System.Threading.Thread AnswerDuplicateDialog(bool confirm)
        {
            // The thread is started before the request, because Request blocks until the dialog is
            // answered. AcceptButton confirms the duplicate and CancelButton refuses it.
            System.Threading.Thread answer = new System.Threading.Thread(() => AnswerWhenOpen(f => f is Evdevio.Ui.Opener.SupplyServiceConfirmForm,
                dialog => ((System.Windows.Forms.Button)(confirm ? dialog.AcceptButton : dialog.CancelButton)).PerformClick()));
            answer.Start();
            return answer;
        }

        [Fact]
        public void ADuplicateRequestIsConfirmedOrCancelled()
        {
            // The first request for this patient goes through without a dialog; the two that
            // follow duplicate it and open the confirmation form.
            Assert.Equal("S", Request(NewPrescription("중복요청")).serviceResult);

            System.Threading.Thread answer = AnswerDuplicateDialog(true);
            PharmServiceResult again = Request(NewPrescription("중복요청"));
            answer.Join();
            Assert.Equal("S", again.serviceResult);
            Assert.Equal(2, again.drugTakingGuideList.Count);

            answer = AnswerDuplicateDialog(false);
            PharmServiceResult cancelled = Request(NewPrescription("중복요청"));
            answer.Join();
            Assert.Equal("F", cancelled.serviceResult);
            Assert.Equal((int)ServiceResultCode.DUPL_REQEST_CANCEL, cancelled.reasonCode);
        }

        /// <summary>Chooses in the clinic and the content dialogs the way the pharmacist would, once each opens.</summary>
        private static System.Threading.Thread AnswerChoiceDialogs(string clinicName, int contentMngtSeq)
        {
            // One thread answers both dialogs in order: the clinic choice first, then the content
            // choice, but only if the clinic dialog opened within its ten seconds.
            System.Threading.Thread answer = new System.Threading.Thread(() =>
            {
                bool clinicChosen = AnswerWhenOpen(f => f.GetType().Name == "ClinicConfirmForm", dialog =>
                {
                    System.Windows.Forms.ListBox clinics = (System.Windows.Forms.ListBox)dialog.Controls.Find("listBox_Clinic", true).Single();
                    // The clinic is picked by name among the list's ClinicItem entries; a name not
                    // in the list gives index -1, which leaves no clinic selected.
                    clinics.SelectedIndex = clinics.Items.Cast<Evdevio.Message.Service.ClinicItem>().ToList().FindIndex(c => c.clinicName == clinicName);
                    ((System.Windows.Forms.Button)dialog.Controls.Find("btnConfirm", true).Single()).PerformClick();
                });
                if (!clinicChosen) return;
                AnswerWhenOpen(f => f.GetType().Name == "ContentSelectionForm", dialog =>
                {
                    System.Windows.Forms.DataGridView contents = (System.Windows.Forms.DataGridView)dialog.Controls.Find("dataGridView_Contents", true).Single();
                    // The row whose bound ContentItem has the wanted contentMngtSeq becomes
                    // current through its third cell; Single throws unless exactly one row
                    // matches.
                    contents.CurrentCell = contents.Rows.Cast<System.Windows.Forms.DataGridViewRow>()
                        .Single(r => ((Evdevio.Message.Service.ContentItem)r.DataBoundItem).contentMngtSeq == contentMngtSeq).Cells[2];
                    ((System.Windows.Forms.Button)dialog.Controls.Find("btnConfirm", true).Single()).PerformClick();
                });
            });
            answer.Start();
            return answer;
        }

        [Fact]
        public void TheClinicAndTheContentAreChosenWhenTheServerAsks()
        {
            // 한빛병원 has two clinics in the server's data, and two contents fit the disease code E119.
            HNConfigManager.Instance.GetServiceSetting().AvailableServices = new[] { "DTS_A4", "HNS_A4" };

            TestHome.KeepPrinterBusy();
            // Two requests in a row, each with both dialogs: every choice of a session must open.
            foreach (var choice in new[] { new { patient = "김영희", clinic = "가정의학과", code = "302", content = 19283 },
                                           new { patient = "정수빈", clinic = "내과", code = "301", content = 19281 } })
            {
                // Each pass sends a prescription from the hospital with two clinics and disease
                // code E119, so the server asks for both choices.
                Prescription prescription = NewPrescription(choice.patient);
                // A receipt number made from "R-" and the patient name lets the check below tie
                // the server's last session to this request.
                prescription.receiptNo = "R-" + choice.patient;
                prescription.hospitalName = "한빛병원";
                prescription.hospitalOrganizationCode = "31200022";
                prescription.doctorName = "정의사";
                prescription.diseaseCode = "E119";

                System.Threading.Thread answer = AnswerChoiceDialogs(choice.clinic, choice.content);
                // Without an open dialog the request would wait for ever: the answer gets a minute.
                // The dispensing software asks from its own process, so the request runs on a thread of
                // its own (LongRunning), not the pool's: under Mono a socket connect completes on a
                // thread-pool thread, and with one more pool thread held here the data client's connect
                // to the data PC could find none within its 1 s.
                System.Threading.Tasks.Task<PharmServiceResult> request = System.Threading.Tasks.Task.Factory.StartNew(
                    () => Request(prescription), System.Threading.Tasks.TaskCreationOptions.LongRunning);
                Assert.True(request.Wait(60000), choice.patient + ": no answer");
                // Joining the answering thread confirms that both dialogs were handled before the
                // session state is read.
                Assert.True(answer.Join(20000));
                PharmServiceResult result = request.Result;

                Assert.Equal("S", result.serviceResult);
                // The local service server keeps its sessions and content history in a state file;
                // the last session is the one this request created.
                Evdevio.Stubs.ServiceServer.State state = Evdevio.Stubs.ServiceServer.State.Load(TestHome.StandInStateFile);
                Evdevio.Stubs.ServiceServer.Session session = state.sessions.Last();
                Assert.Equal(prescription.receiptNo, session.prescription.receiptNo);
                // The clinic code the server recorded for the chosen clinic: 302 for 가정의학과 and 301
                // for 내과, as the choice table pairs them.
                Assert.Equal(choice.code, session.confirmedClinicCode);
                Assert.Equal(choice.content, session.content.contentMngtSeq);
                // The supplied content is also recorded in the server's content history under the
                // session's customer key.
                Assert.Contains(state.contentHistory, h => h.customerKey == session.customerKey && h.contentMngtSeq == choice.content);
                // The partner software's panel gave the hospital's post code and the doctor's subject.
                Assert.Equal("13487", session.prescription.hospitalZipCode);
                Assert.Equal(1, session.prescription.medicalSubject);
            }
        }

        [Fact]
        public void WithoutTheUiProgramTheFixedFailureIsAnswered()
        {
            // The broker finds the UI program at the address in the config folder; nothing listens at ::1.
            string proxyFile = Path.Combine(AppDirectoryManager.Instance.ConfigDir, "proxy_ipaddr.txt");
            File.WriteAllText(proxyFile, "::1");
            try
            {
                // Empty JSON bodies are sent. The answer is still the fixed failure JSON with
                // reasonCode 202, which is checked as raw text.
                string result = new EvdevioSvcBroker().RequestEvdevioService("1001", "pharm#2024", "{}", "[]");
                Assert.Contains("\"reasonCode\":202", result);
                Assert.StartsWith("{\"serviceResult\":\"F\"", result);
            }
            finally
            {
                // Deleting the file lets later tests find the UI program at its usual address
                // again.
                File.Delete(proxyFile);
            }
        }
    }
}
