using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Evdevio.Config;
using Evdevio.Dialog;
using Evdevio.Entity;
using Evdevio.Message.Service;
using Xunit;

namespace Evdevio.Tests
{
    /// <summary>
    /// The test config for pelmerel: TestHome's pharmacy with its price plan products (the service
    /// setting page lists them) and the envelope print way the stand-in answers.
    /// </summary>
    public static class PelHome
    {
        public const string Password = "pharm#2024";

        public static void WriteConfig(string password = Password, string dataPcAddress = "127.0.0.1")
        {
            HNSubscriptionInfo subscription = new HNSubscriptionInfo
            {
                PharmacyName = "하나약국", LoginId = "hnpharm01", ServiceId = "1001", PricePlanCode = "1", PricePlanName = "표준형",
                LoginPassword = Evdevio.Encrypt.PasswordEncryptor.EncryptPassword("hnpharm01", "1001", password),
                DtsEnvlServiceWay = "PRN",
                PricePlanProductList = new List<PricePlanProduct>
                {
                    new PricePlanProduct { productCode = "DTS_ENVL", productName = "헬스네비 약봉투복약안내 서비스" },
                    new PricePlanProduct { productCode = "DTS_A4", productName = "헬스네비 용지복약안내 서비스" },
                    new PricePlanProduct { productCode = "HNS_A4", productName = "헬스네비 컨텐츠 서비스" }
                }
            };
            HNServiceSetting setting = new HNServiceSetting
            {
                MainDataPc = new Computer("main-pc", dataPcAddress), AvailableServices = new[] { "DTS_ENVL", "DTS_A4", "HNS_A4" },
                PrintPaperSize = "A4", PrinterName = "PDF", PrintOutputType = "PAPR", SinglePagePrinting = "N",
                ServiceRecordStoreDays = 30, NoticeRecordStoreDays = 30
            };
            Assert.True(HNConfigManager.Instance.UpdateAll(new HNServiceConfig(subscription, setting, subscription.PricePlanProductList)));
        }

        public static string Unique(string prefix)
        {
            return prefix + DateTime.Now.ToString("HHmmssfff");
        }
    }

    /// <summary>
    /// Answers the modal windows a test opens, from a WinForms timer on the test thread (it ticks
    /// inside every modal loop). Message boxes are recorded by caption and answered; a dialog type
    /// registered with On is driven by its action; any other modal window is cancelled, so no test
    /// can hang on a dialog.
    /// </summary>
    public sealed class ModalDriver : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly HashSet<Form> handled = new HashSet<Form>();
        private readonly Dictionary<Type, Action<Form>> actions = new Dictionary<Type, Action<Form>>();

        /// <summary>Captions of the message boxes shown, in order.</summary>
        public readonly List<string> MessageBoxes = new List<string>();

        /// <summary>Titles of the modal windows cancelled because no action was registered.</summary>
        public readonly List<string> Unexpected = new List<string>();

        /// <summary>The answer given to a message box, by caption (OK by default).</summary>
        public Func<string, DialogResult> Answer = caption => DialogResult.OK;

        public ModalDriver()
        {
            timer.Tick += (s, e) => Tick();
            timer.Start();
        }

        public void On<T>(Action<T> action) where T : Form
        {
            actions[typeof(T)] = form => action((T)form);
        }

        private void Tick()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!form.Modal || !form.Visible || !handled.Add(form)) continue;

                Action<Form> act;
                if (form.GetType().Name == "MessageBoxForm")
                {
                    MessageBoxes.Add(form.Text);
                    DialogResult answer = Answer(form.Text);
                    act = f => f.DialogResult = answer;
                }
                else if (!actions.TryGetValue(form.GetType(), out act))
                {
                    Unexpected.Add(form.Text);
                    act = f => f.DialogResult = DialogResult.Cancel;
                }
                // Run from the message loop, not inside this tick: the action may open another
                // modal window, which this timer must then be free to answer.
                Form target = form;
                target.BeginInvoke(new MethodInvoker(() => act(target)));
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// pelmerel started as Program.Main starts it, with the config in place: its own
    /// PharmServiceUiContext makes the main form and the mini bar and starts the servers, the
    /// notice receiver, the data PC status monitor and the update check. The windows live on the
    /// test thread, which pumps their messages; a ModalDriver runs from before the first window.
    /// </summary>
    public sealed class PelmerelUi : IDisposable
    {

        private static readonly System.Reflection.BindingFlags Private = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        public readonly ModalDriver Driver = new ModalDriver();
        private static readonly Type ContextType = typeof(MainForm).Assembly.GetType("Evdevio.PharmServiceUiContext");
        private readonly object context;
        public readonly MainForm Main;
        public readonly VMiniBar Bar;

        /// <summary>The program lists shown by each update dialog that the start's update check opened.</summary>
        public readonly List<int> UpdateDialogs = new List<int>();

        public PelmerelUi()
        {
            Driver.On<FrmUpdateInfo>(dialog =>
            {
                UpdateDialogs.Add(dialog.Controls.OfType<ListView>().Single().Items.Count);
                ButtonByText(dialog, "다음에").PerformClick();
            });
            // Mono's WindowsFormsSynchronizationContext posts through one control made on the first
            // thread that used it (in this run a dialog thread of an earlier test, ended since), so
            // the update check hands its result back on the thread pool; both windows marshal it.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(null);
            // Started in its folder, as the README starts it (the update check finds the programs there).
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            context = Activator.CreateInstance(ContextType, true);
            Assert.True((bool)ContextType.GetProperty("IsSucessfulStart").GetValue(context));
            Main = (MainForm)ContextType.GetField("_mainForm", Private).GetValue(context);
            Bar = (VMiniBar)ContextType.GetField("_miniBar", Private).GetValue(context);
            Pump(200);
        }

        /// <summary>Opens the main window and clicks the page's menu button, as the user does.</summary>
        public T ShowPage<T>(string menuTitle) where T : Control
        {
            Main.ShowMainWindow();
            ButtonByText(Main, menuTitle).PerformClick();
            Pump(100);
            T page = All(Main).OfType<T>().Single();
            Assert.True(page.Visible, menuTitle + " page is not shown");
            return page;
        }

        /// <summary>The main window's status line (the information text).</summary>
        public string StatusText
        {
            get { return Main.Controls.OfType<StatusStrip>().Single().Items[0].Text; }
        }

        /// <summary>The main window's data PC status text.</summary>
        public string DataPcText
        {
            get { return Main.Controls.OfType<StatusStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text.StartsWith("데이터 PC")).Text; }
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child)) yield return grandChild;
            }
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static Button ButtonByText(Control root, string text)
        {
            return All(root).OfType<Button>().Single(b => b.Text == text);
        }

        public static List<T> Rows<T>(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (T)r.DataBoundItem).ToList();
        }

        public static void Select(DataGridView grid, int rowIndex)
        {
            grid.ClearSelection();
            grid.Rows[rowIndex].Selected = true;
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do { Application.DoEvents(); Thread.Sleep(10); } while (DateTime.Now < end);
        }

        public static void PumpUntil(Func<bool> condition, int timeoutMilliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMilliseconds);
            while (!condition() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
            Assert.True(condition(), "condition not met in time");
        }

        public void Dispose()
        {
            // Without the mini bar the main window really closes, and the mini bar then closes
            // without asking. The program's exit then stops what the context started.
            Main.MiniBar = null;
            ContextType.GetMethod("DisposeAll", Private).Invoke(context, null);
            Pump(50);
            Main.Dispose();
            Bar.Dispose();
            Driver.Dispose();
        }
    }
}
