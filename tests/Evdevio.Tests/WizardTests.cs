using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Evdevio.Config;
using Evdevio.Encrypt;
using Evdevio.Message.Agent;
using Evdevio.Message.Service;
using Evdevio.Util;
using Evdevio.Wizard;
using Xunit;

namespace Evdevio.Tests
{
    /// <summary>
    /// hnwizard's pages, joined by FrmWizard, against the stand-in service server. Every page shows
    /// its results in modal message boxes; <see cref="Boxes"/> records and answers them.
    /// </summary>
    [Collection("ports")]
    public class WizardTests : IDisposable
    {
        /// <summary>
        /// The partner flow is PartnerHead followed by one of these two tails, chosen by whether
        /// the pharmacy's login already exists: the password-setting page for a joined one, the
        /// join and join-confirm pages for a new one.
        /// </summary>
        private static readonly WizardStep[] JoinedTail = { WizardStep.UB_PB_SET_PW, WizardStep.SELECT_SVC, WizardStep.SET_PRINT, WizardStep.SET_ENVL_FORM, WizardStep.SET_DATAPC, WizardStep.FINAL };
        private static readonly WizardStep[] NotJoinedTail = { WizardStep.UB_PB_JOIN, WizardStep.UB_PB_JOIN_CONFIRM, WizardStep.SELECT_SVC, WizardStep.SET_PRINT, WizardStep.SET_ENVL_FORM, WizardStep.SET_DATAPC, WizardStep.FINAL };
        private static readonly WizardStep[] PartnerHead = { WizardStep.UB_INTRO, WizardStep.UB_AUTH, WizardStep.UB_SUBS_INFO };

        public WizardTests()
        {
            TestHome.StartStandIn();
            TestHome.WriteConfig();
        }

        /// <summary>
        /// Restores TestHome's config after each test, because a finished wizard overwrites it and
        /// later tests read it.
        /// </summary>
        public void Dispose()
        {
            TestHome.WriteConfig();
        }

        // ---- 1. the flows, page by page as FrmWizard joins them ----

        [Fact]
        public void PharmacyFlowFromAuthToFinalWritesAReadyConfig()
        {
            // Removes any earlier page setup, so the assertions below see only values this run
            // wrote; false keeps a missing key from throwing.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\Internet Explorer\PageSetup", false);
            using (Boxes boxes = new Boxes())
            using (Wizard w = new Wizard(false))
            {
                // The pharmacy (non-partner) flow has no partner pages and no envelope-form page.
                Assert.Equal(new[] { WizardStep.INTRO, WizardStep.AUTH, WizardStep.SVC_INFO, WizardStep.SELECT_SVC, WizardStep.SET_PRINT, WizardStep.SET_DATAPC, WizardStep.FINAL }, w.Steps);
                w.Next(WizardStep.AUTH);
                w.Type("tbLoginId", "hnpharm01");
                w.Type("tbLoginPassword", "wrong#2024");
                // Next asserts the expected step, so staying on AUTH proves the refused login
                // blocked the move.
                w.Next(WizardStep.AUTH);                   // refused by the server
                w.Type("tbLoginPassword", "pharm#2024");
                w.Next(WizardStep.SVC_INFO);
                // The service id comes from the server's answer to the login, not from anything
                // typed.
                Assert.Equal(1001, w.Page.PropertiesHolder.ServiceId);
                w.Next(WizardStep.SELECT_SVC);
                ChooseSettingsToFinal(w, boxes, false);

                HNServiceConfig written = FinishAndRead(w, "pharm#2024", "127.0.0.1");   // the data PC of TestHome's config, shown and kept
                Assert.Equal("hnpharm01", written.HNSubscriptionInfo.LoginId);
                Assert.Equal("1001", written.HNSubscriptionInfo.ServiceId);
                Assert.False(written.HNSubscriptionInfo.IsNorladorCustomer);
                // The page setup for printing: B5 takes the A4 margins (4.23 mm), without header.
                using (Microsoft.Win32.RegistryKey setup = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\PageSetup"))
                {
                    // IE stores margins in inches: 4.23 mm / 25.4 ≈ 0.166535.
                    Assert.Equal("0.166535", setup.GetValue("margin_left"));
                    Assert.Equal("", setup.GetValue("header"));
                }
            }
        }

        /// <summary>1001's login (hnpharm01) is taken already, so the partner flow sets the password instead of joining.</summary>
        [Fact]
        public void PartnerFlowOfAJoinedPharmacySetsThePasswordAndWritesAReadyConfig()
        {
            using (Boxes boxes = new Boxes())
            using (Wizard w = new Wizard(true))
            {
                w.Next(WizardStep.UB_AUTH);
                w.Type("tbBusinessNo", "123-45-67890");
                w.Type("tbServiceTempNo", "0212345678");
                w.Next(WizardStep.UB_SUBS_INFO);
                // The Steps list is rebuilt once the subscription is found; for this joined
                // pharmacy it takes the password tail.
                Assert.Equal(PartnerHead.Concat(JoinedTail).ToArray(), w.Steps);
                Assert.Contains("hnpharm01", w.Find<RichTextBox>("rtbSubsInfo").Text);
                w.Next(WizardStep.UB_PB_SET_PW);
                // Without a saved password the page refuses to advance, and Next asserts it is
                // still on the same step.
                w.Next(WizardStep.UB_PB_SET_PW);           // password not set yet
                w.Type("tbPassword", "pharm#2024");        // the stand-in's own, so other tests keep working
                w.Type("tbPasswordConfirm", "pharm#2024");
                w.Click("btnPasswordUpdate");
                w.Next(WizardStep.SELECT_SVC);
                ChooseSettingsToFinal(w, boxes, true);

                // The partner flow picks this PC's first network entry as the data PC rather than
                // keeping 127.0.0.1.
                HNServiceConfig written = FinishAndRead(w, "pharm#2024", WindowsNetUtil.FindLocalComputerNetworkInfo()[0].PcIpAddress);
                Assert.Equal("hnpharm01", written.HNSubscriptionInfo.LoginId);
                Assert.Equal("1001", written.HNSubscriptionInfo.ServiceId);
                Assert.True(written.HNSubscriptionInfo.IsNorladorCustomer);
            }
        }

        // ---- 2. joining with a taken and a free login id ----

        [Fact]
        public void PartnerFlowOfANewPharmacyJoinsWithAFreeLoginIdOnly()
        {
            // 새봄약국 (1002) of the server's data has no account yet.
            string freeId = "wiz" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@hn-test.example";
            // The free id is random per run, so the join succeeds even though earlier runs have
            // taken their own ids on the server.
            using (Boxes boxes = new Boxes())
            using (Wizard w = new Wizard(true))
            {
                w.Next(WizardStep.UB_AUTH);
                w.Type("tbBusinessNo", "220-81-12345");
                w.Type("tbServiceTempNo", "0311112222");
                w.Next(WizardStep.UB_SUBS_INFO);
                // No account yet, so the tail holds the join and join-confirm pages instead of the
                // password page.
                Assert.Equal(PartnerHead.Concat(NotJoinedTail).ToArray(), w.Steps);
                w.Next(WizardStep.UB_PB_JOIN);

                FillJoin(w.Page, "hnpharm01", "new#Pass24");
                w.Next(WizardStep.UB_PB_JOIN);             // taken; the page refuses it already as no e-mail address
                w.Type("tbLoginId", freeId);
                w.Next(WizardStep.UB_PB_JOIN_CONFIRM);
                w.Next(WizardStep.SELECT_SVC);
                ChooseSettingsToFinal(w, boxes, true);

                HNServiceConfig written = FinishAndRead(w, "new#Pass24", WindowsNetUtil.FindLocalComputerNetworkInfo()[0].PcIpAddress);
                Assert.Equal(freeId, written.HNSubscriptionInfo.LoginId);
                Assert.Equal("1002", written.HNSubscriptionInfo.ServiceId);
                Assert.True(written.HNSubscriptionInfo.IsNorladorCustomer);
            }

            // The id just joined with is now taken for another pharmacy.
            using (Boxes boxes = new Boxes())
            using (UcWizardPbJoin join = new UcWizardPbJoin())
            {
                // A fresh join page, readied as if for pharmacy 1001; the id joined above is now
                // refused by the server's duplicate check, and the box title is the fail title
                // formatted with that check's name.
                join.Ready(new InterimPropertiesHolder { BusinessNo = "1234567890", TempAuthNo = "0212345678" }, new HNServiceSetting());
                FillJoin(join, freeId, "new#Pass24");
                Assert.False(join.IsCompleted());
                Assert.StartsWith(string.Format(Res("MsgTitleServerRequestFail"), "로그인ID 중복확인"), boxes.Last);
            }
        }

        // ---- 3. the rules the steps rest on ----

        [Fact]
        public void PasswordNeedsSixToTwentyLettersAndDigitsSignsAllowed()
        {
            // The partner password page: a bad or unconfirmed password is not sent.
            InterimPropertiesHolder holder = new InterimPropertiesHolder { BusinessNo = "1234567890", TempAuthNo = "0212345678" };
            using (Boxes boxes = new Boxes())
            using (Host<UcWizardPasswordSetting> host = new Host<UcWizardPasswordSetting>(new UcWizardPasswordSetting(), holder))
            {
                // Each value breaks one rule: "ph#20" has five characters, "#$%&!?" has no letter
                // or digit, "pharm 2024" has a space, and "a1" plus nineteen x makes twenty-one
                // characters.
                foreach (string bad in new[] { "ph#20", "#$%&!?", "pharm 2024", "a1" + new string('x', 19) })
                {
                    host.Type("tbPassword", bad);
                    Assert.Equal("X", host.Find<Label>("lbValidPassword").Text);
                }
                // Pressed while the last, too-long password is still in the box, so the
                // illegal-password message must come first.
                host.Click("btnPasswordUpdate");
                Assert.Contains(Res("MsgContentPasswordIllegal"), boxes.Last);
                host.Type("tbPassword", "pharm2024");
                // Letters and digits only are accepted, the sign is optional.
                Assert.Equal("√", host.Find<Label>("lbValidPassword").Text);
                host.Type("tbPassword", "pharm#2024");
                host.Type("tbPasswordConfirm", "pharm#2025");
                host.Click("btnPasswordUpdate");
                Assert.Contains(Res("MsgContentPasswordUnmatch"), boxes.Last);
                Assert.False(host.Page.IsCompleted());
                Assert.Null(holder.LoginPassword);
                host.Type("tbPasswordConfirm", "pharm#2024");
                host.Click("btnPasswordUpdate");
                Assert.Contains(Res("MsgContentPasswordSettingSuccess"), boxes.Last);
                Assert.True(host.Page.IsCompleted());
                Assert.Equal("pharm#2024", holder.LoginPassword);
            }

            // The join page refuses the same password before asking the server.
            using (Boxes boxes = new Boxes())
            using (UcWizardPbJoin join = new UcWizardPbJoin())
            {
                join.Ready(new InterimPropertiesHolder { BusinessNo = "1234567890", TempAuthNo = "0212345678" }, new HNServiceSetting());
                // The login id is a new GUID each time, so only the short password can be the
                // reason for the refusal.
                FillJoin(join, "free" + Guid.NewGuid().ToString("N") + "@hn-test.example", "ph#20");
                Assert.False(join.IsCompleted());
                Assert.Contains(Res("MsgContentPasswordIllegal"), boxes.Last);
            }
        }

        /// <summary>
        /// Sets the business number and temporary number, then calls IsCompleted, four times with
        /// wrong input, and reads the boxes by their order in Shown.
        /// </summary>
        [Fact]
        public void PartnerAuthRefusesAWrongBusinessNumber()
        {
            using (Boxes boxes = new Boxes())
            using (UcWizardNorladorAuth auth = new UcWizardNorladorAuth())
            {
                // The first two are not ten digits (five digits; eight digits and two letters) and
                // never reach the server; the last two are well formed but unknown to it.
                foreach (string[] wrong in new[] { new[] { "12345", "0212345678" }, new[] { "12345678ab", "0212345678" },
                                                   new[] { "9999999999", "0212345678" }, new[] { "1234567890", "0299999999" } })
                {
                    TypeInto(auth, "tbBusinessNo", wrong[0]);
                    TypeInto(auth, "tbServiceTempNo", wrong[1]);
                    Assert.False(auth.IsCompleted(), wrong[0]);
                    // A refused auth leaves no properties holder behind.
                    Assert.Null(auth.PropertiesHolder);
                }
                Assert.Contains(Res("MsgContentBiznoAuthConfirm"), boxes.Shown[0]);   // not ten digits: not sent
                Assert.Contains(Res("MsgContentBiznoAuthConfirm"), boxes.Shown[1]);
                Assert.Contains(Res("MsgContentBiznoWrong"), boxes.Shown[2]);         // refused by the server
                Assert.Contains(Res("MsgContentBiznoWrong"), boxes.Shown[3]);

                TypeInto(auth, "tbBusinessNo", "123-45-67890");
                TypeInto(auth, "tbServiceTempNo", "0212345678");
                Assert.True(auth.IsCompleted());
                Assert.Equal(1001, auth.PropertiesHolder.ServiceId);
                Assert.Equal("1234567890", auth.PropertiesHolder.BusinessNo);
            }
        }

        /// <summary>
        /// Envelope builds the page with service way and available services; the question is asked
        /// only for way "PRN" with DTS_ENVL available.
        /// </summary>
        [Fact]
        public void EnvelopeFormIsAskedForOnlyWhenTheEnvelopeServicePrints()
        {
            using (Boxes boxes = new Boxes())
            {
                // Both DTS_ENVL and DTS_A4 are offered, and the server's form list fills the list
                // view with ENV01 and ENV02.
                using (Host<UcWizardEnvlForm> host = Envelope("PRN", "DTS_ENVL", "DTS_A4"))
                {
                    ListView forms = host.Find<ListView>("lvEnvlFromImgView");
                    Assert.Equal(new[] { "ENV01", "ENV02" }, forms.Items.Cast<ListViewItem>().Select(i => i.Name));
                    // Answering No to the leave-without-form question keeps the page from
                    // completing.
                    boxes.YesNo = DialogResult.No;
                    Assert.False(host.Page.IsCompleted());
                    Assert.Contains(Res("MsgContentEnvlChoiceCheck"), boxes.Last);
                    // Selecting a form and pressing the button uploads it, after which the page
                    // completes without asking.
                    forms.Items["ENV01"].Selected = true;
                    host.Click("btnSelectForm");
                    Assert.Contains(Res("MsgContentEnvlFormUploadSuccess"), boxes.Last);
                    Assert.True(host.Page.IsCompleted());
                }
                using (Host<UcWizardEnvlForm> host = Envelope("PRN", "DTS_ENVL"))
                {
                    // With Yes the page completes even though no form was chosen.
                    boxes.YesNo = DialogResult.Yes;                           // going on without one is the user's choice
                    Assert.True(host.Page.IsCompleted());
                }
                // Not printed by the program: no question.
                boxes.YesNo = DialogResult.No;
                // Way PRN without DTS_ENVL, way IMG, and an empty way: none asks, so No would
                // block only if a question were shown.
                foreach (Host<UcWizardEnvlForm> notPrinted in new[] { Envelope("PRN", "DTS_A4"), Envelope("IMG", "DTS_ENVL"), Envelope("", "DTS_ENVL") })
                {
                    using (notPrinted) Assert.True(notPrinted.Page.IsCompleted());
                }
            }
        }

        /// <summary>What the wizard writes reaches a program started before it, and a broken edit of it is not thrown at the getters.</summary>
        [Fact]
        public void AConfigWrittenAfterTheStartIsReadAndABrokenOneIsKeptOut()
        {
            // The test works on the config file the constructor wrote.
            string path = System.IO.Path.Combine(Evdevio.Global.AppDirectoryManager.Instance.ConfigDir, "evdevioService.config");
            string written = System.IO.File.ReadAllText(path);
            System.IO.File.Delete(path);
            // The constructor is non-public; true lets Activator call it, giving a reader that has
            // read nothing yet.
            HNConfigManager reader = (HNConfigManager)Activator.CreateInstance(typeof(HNConfigManager), true);
            // With the file gone the getter returns null rather than throwing.
            Assert.Null(reader.GetServiceSetting());
            // The same reader, created before the file existed, must pick up the file written
            // afterwards.
            System.IO.File.WriteAllText(path, written);
            Assert.Equal("127.0.0.1", reader.GetServiceSetting().MainDataPc.PcIpAddress);

            // Truncated JSON that cannot be parsed.
            System.IO.File.WriteAllText(path, "{ \"HNServiceSetting\": ");
            // Pushes the write time one minute ahead, so the broken file is clearly newer than the
            // one read before.
            System.IO.File.SetLastWriteTime(path, DateTime.Now.AddMinutes(1));
            // The reader keeps and returns the last setting that parsed.
            Assert.Equal("127.0.0.1", reader.GetServiceSetting().MainDataPc.PcIpAddress);
        }

        // ---- helpers ----

        private static Host<UcWizardEnvlForm> Envelope(string serviceWay, params string[] services)
        {
            // Service 1001 with the given envelope service way; the available services stand for
            // what was chosen on the service page.
            return new Host<UcWizardEnvlForm>(new UcWizardEnvlForm(),
                new InterimPropertiesHolder { ServiceId = 1001, DtsEnvlServiceWay = serviceWay },
                new HNServiceSetting { AvailableServices = services });
        }

        /// <summary>SELECT_SVC to FINAL: envelope and DTS on B5 paper without HNS, printers named.</summary>
        private static void ChooseSettingsToFinal(Wizard w, Boxes boxes, bool partner)
        {
            w.Check("rbtnB5Paper", true);
            w.Check("cbDtsEnvl", true);
            w.Check("cbDtsPrint", true);
            w.Check("cbHnsPrint", false);
            // The first Next leaves SELECT_SVC. The second stays on SET_PRINT because no printer
            // is named yet.
            w.Next(WizardStep.SET_PRINT);
            w.Next(WizardStep.SET_PRINT);
            Assert.StartsWith("프린터 선택 요청:", boxes.Last);   // no printer chosen
            w.Type("cmbPrinterSetting", "WizardTestPrinter");
            w.Type("cmbEnvlPrinterSetting", "WizardEnvlPrinter");
            // Paper output and multi-page DTS become PrintOutputType "PAPR" and SinglePagePrinting
            // "N" in the written config.
            w.Check("rbtnPaper", true);
            w.Check("rbtnMultiPageDts", true);
            // Only the partner flow has the envelope-form page (see JoinedTail and NotJoinedTail),
            // and it needs a form chosen there before it moves on.
            if (partner)
            {
                w.Next(WizardStep.SET_ENVL_FORM);
                w.Find<ListView>("lvEnvlFromImgView").Items["ENV01"].Selected = true;
                w.Click("btnSelectForm");
            }
            w.Next(WizardStep.SET_DATAPC);
            w.Next(WizardStep.FINAL);
        }

        /// <summary>
        /// FINAL's own completion (what [완료] runs before the base's closing dialog, which would end
        /// the application), then the file read back by a new HNConfigManager.
        /// </summary>
        private static HNServiceConfig FinishAndRead(Wizard w, string password, string dataPcAddress)
        {
            // FINAL's IsCompleted is what writes the config file; its result is asserted before
            // reading.
            Assert.True(((IConfigWizard)w.Page).IsCompleted());
            // A fresh reader through the non-public constructor, so the values come from the file
            // just written.
            HNConfigManager reader = (HNConfigManager)Activator.CreateInstance(typeof(HNConfigManager), true);
            Assert.True(reader.IsConfigReady);
            HNServiceConfig config = reader.GetServiceConfig();
            HNServiceSetting setting = config.HNServiceSetting;
            Assert.Equal(new[] { "DTS_ENVL", "DTS_B5" }, setting.AvailableServices);
            Assert.Equal("B5", setting.PrintPaperSize);
            Assert.Equal("WizardTestPrinter", setting.PrinterName);
            Assert.Equal("WizardEnvlPrinter", setting.EnvlPrinterName);
            Assert.Equal("PAPR", setting.PrintOutputType);
            Assert.Equal("N", setting.SinglePagePrinting);
            Assert.Equal(dataPcAddress, setting.MainDataPc.PcIpAddress);
            Assert.Equal(dataPcAddress == "127.0.0.1", setting.MainDataPc.PcHashKey == null);   // TestHome's data PC has no hash key, this PC's entries have one
            Assert.Equal(Environment.MachineName, setting.LastUpdatePcName);
            HNSubscriptionInfo subscription = config.HNSubscriptionInfo;
            // The stored password is encrypted with the login id and service id, so it is
            // decrypted with the same two values and compared with the plain text.
            Assert.Equal(password, PasswordEncryptor.DecryptPassword(subscription.LoginId, subscription.ServiceId, subscription.LoginPassword));
            return config;
        }

        /// <summary>
        /// Fills id, password and its confirmation with the same value, then ticks the first check
        /// box whose text starts with "(필수)"; nothing here presses a button.
        /// </summary>
        private static void FillJoin(Control join, string loginId, string password)
        {
            TypeInto(join, "tbLoginId", loginId);
            TypeInto(join, "tbPassword", password);
            TypeInto(join, "tbPasswordConfirm", password);
            join.Controls.OfType<CheckBox>().First(c => c.Text.StartsWith("(필수)")).Checked = true;
        }

        private static void TypeInto(Control parent, string name, string text)
        {
            // Searches nested controls too; Single throws when the name matches zero or several
            // controls, so a renamed control fails the test at once.
            parent.Controls.Find(name, true).Single().Text = text;
        }

        private static string Res(string name)
        {
            // Expected texts come from the same string resources the pages use, so the assertions
            // follow the shown wording.
            return new ResourceManager("Evdevio.Properties.Resources", typeof(FrmWizard).Assembly).GetString(name);
        }

        /// <summary>FrmWizard with its [다음] and current page reachable; shown, so buttons can be clicked.</summary>
        private sealed class Wizard : FrmWizard
        {
            /// <summary>
            /// Shown at once: PerformClick does nothing on a control that cannot be selected, and
            /// hidden controls cannot.
            /// </summary>
            public Wizard(bool partner) : base(partner)
            {
                Show();
            }

            /// <summary>
            /// The page at the wizard's active index, re-read on every call, so it follows each
            /// Next.
            /// </summary>
            public UcWizardBase Page { get { return UcWizardContols[ActiveWizardControlInd]; } }
            public WizardStep[] Steps { get { return UcWizardContols.Select(p => p.WizardStep).ToArray(); } }

            /// <summary>[다음], then the page the wizard should be on.</summary>
            public void Next(WizardStep expected)
            {
                // Calls the [다음] handler directly instead of clicking, then checks the step and
                // that the new page sits on this form.
                btnOk_Click(this, EventArgs.Empty);
                Assert.Equal(expected, Page.WizardStep);
                Assert.Same(this, Page.FindForm());
            }

            public T Find<T>(string name) where T : Control { return (T)Page.Controls.Find(name, true).Single(); }
            public void Type(string name, string text) { Find<Control>(name).Text = text; }
            /// <summary>
            /// Only radio buttons and check boxes are expected; any other control type fails the
            /// cast.
            /// </summary>
            public void Check(string name, bool on) { Control c = Find<Control>(name); if (c is RadioButton) ((RadioButton)c).Checked = on; else ((CheckBox)c).Checked = on; }
            public void Click(string name) { Find<Button>(name).PerformClick(); }
        }

        /// <summary>One page on a shown form, made ready as the wizard would.</summary>
        private sealed class Host<T> : IDisposable where T : UcWizardBase, IConfigWizard
        {
            /// <summary>
            /// A plain form whose only purpose is to show the single page so its buttons can be
            /// clicked.
            /// </summary>
            private readonly Form form = new Form();
            public readonly T Page;

            public Host(T page, InterimPropertiesHolder holder, HNServiceSetting setting = null)
            {
                Page = page;
                form.Controls.Add(page);
                // Shown before Ready, the order the wizard uses, so Ready runs on a visible page.
                form.Show();
                // A null setting becomes an empty HNServiceSetting, because Ready needs one.
                page.Ready(holder, setting ?? new HNServiceSetting());
            }

            public TC Find<TC>(string name) where TC : Control { return (TC)Page.Controls.Find(name, true).Single(); }
            public void Type(string name, string text) { Find<Control>(name).Text = text; }
            public void Click(string name) { Find<Button>(name).PerformClick(); }
            /// <summary>
            /// Disposing the form disposes the page added to it as well.
            /// </summary>
            public void Dispose() { form.Dispose(); }
        }
    }

    /// <summary>
    /// Answers the modal message boxes the pages show (Mono's MessageBoxForm) from a timer on the
    /// test thread, which the box's own loop runs: OK for OK boxes, <see cref="YesNo"/> for questions.
    /// Each is recorded as "title: text".
    /// </summary>
    public sealed class Boxes : IDisposable
    {
        /// <summary>
        /// The message box keeps its text and buttons in non-public instance fields, read below by
        /// reflection.
        /// </summary>
        private const BindingFlags Field = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// A WinForms timer ticks on the thread that created it, inside whatever message loop runs
        /// there; the loop of a modal box therefore still delivers ticks, every 50 ms.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };
        public readonly List<string> Shown = new List<string>();
        /// <summary>
        /// The answer to Yes/No and Yes/No/Cancel boxes; tests change it before a question is
        /// expected.
        /// </summary>
        public DialogResult YesNo = DialogResult.Yes;

        public Boxes()
        {
            // The timer runs from construction until Dispose, covering every box the test raises
            // in between.
            timer.Tick += (s, e) => AnswerOpenBoxes();
            timer.Start();
        }

        /// <summary>
        /// Null when no box has been shown.
        /// </summary>
        public string Last { get { return Shown.LastOrDefault(); } }

        private void AnswerOpenBoxes()
        {
            // ToList copies the list first, since answering a box closes it and changes OpenForms
            // while it is enumerated; hidden boxes are skipped until they are shown.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
            {
                Type type = box.GetType();
                Shown.Add(box.Text + ": " + type.GetField("msgbox_text", Field).GetValue(box));
                MessageBoxButtons buttons = (MessageBoxButtons)type.GetField("msgbox_buttons", Field).GetValue(box);
                // Setting DialogResult on a modal form closes it and returns that result to the
                // page's MessageBox.Show call.
                box.DialogResult = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? YesNo : DialogResult.OK;
            }
        }

        public void Dispose()
        {
            // Stops answering; a box raised after this would stay open.
            timer.Dispose();
        }
    }
}
