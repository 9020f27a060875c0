using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZenmeRen;
using ZenmeRen.Properties;
using ZenmeRen.Resources;

namespace LicenseWizard.Tests
{
    /// <summary>
    /// Walks the licence wizard's pages; its requests go to the licence-server stand-in, which
    /// always refuses.
    /// </summary>
    public class LicenseWizardTests : IDisposable
    {
        private readonly LicenseServer.LicenseServer _server;
        private readonly string _prefix;

        public LicenseWizardTests()
        {
            // xUnit builds a new instance per test, so every test gets its own port and server.
            // This also resets the shared settings that a test may have overwritten.
            _prefix = "http://127.0.0.1:" + FreePort() + "/";
            _server = new LicenseServer.LicenseServer(_prefix);
            _server.Start();
            Settings.Default["BaseUrl"] = _prefix + "license";
            Settings.Default["ReassignUrl"] = _prefix + "reassign";
        }

        public void Dispose()
        {
            _server.Stop();
        }

        /// <summary>
        /// The listener is stopped before the server binds the port, so another process could take
        /// it in between.
        /// </summary>
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static ZenmeRen.LicenseWizard Start()
        {
            ZenmeRen.LicenseWizard wizard = new ZenmeRen.LicenseWizard(false);
            wizard.Show();
            // The wizard counts as started only once its first page is visible.
            Ui.WaitFor(() => Page<ProfOrEdChooseAction>(wizard).Visible);
            return wizard;
        }

        private static T Page<T>(Wizard wizard) where T : WizardPage
        {
            // Single fails when the wizard has no page of this type or more than one.
            return wizard.Pages.OfType<T>().Single();
        }

        /// <summary>Picks a choice on the first page and presses Next.</summary>
        private static void Choose(Wizard wizard, string radio)
        {
            ProfOrEdChooseAction page = Page<ProfOrEdChooseAction>(wizard);
            Ui.Find<RadioButton>(page, radio).Checked = true;
            Ui.Click(page, "_btnNext");
        }

        private static void FillOrder(ProfOrEdNewLicense page, string son, string cust, params string[] priorCode)
        {
            Ui.Find<TextBox>(page, "m_textnum_sales").Text = son;
            Ui.Find<TextBox>(page, "m_textnum_cust").Text = cust;
            // The box is unticked when no prior code parts are given, so a later call without
            // parts undoes an earlier one.
            Ui.Find<CheckBox>(page, "m_box_verify").Checked = priorCode.Length > 0;
            // Parts fill _txtCode1, _txtCode2 and so on, in the order given.
            for (int i = 0; i < priorCode.Length; i++)
                Ui.Find<TextBox>(page, "_txtCode" + (i + 1)).Text = priorCode[i];
        }

        /// <summary>Presses Next on the page, answers the refusal, and returns the message shown.</summary>
        private static List<string> RequestRefused(WizardPage page)
        {
            // Exactly one message box is expected and answered with OK. Unanswered being 0 proves
            // that it appeared.
            using (Dialogs dialogs = new Dialogs(DialogResult.OK))
            {
                Ui.Click(page, "_btnNext");
                Assert.Equal(0, dialogs.Unanswered);
                return dialogs.Texts;
            }
        }

        private Dictionary<string, string> OnlyRequest()
        {
            // Exactly one request must have reached the server.
            string address = _server.Requests.Single();
            Assert.StartsWith("/license?", address);
            // Substring(9) skips the 9 characters of "/license?". For example,
            // "/license?son=SO123&cust=C456" gives son=SO123 and cust=C456. A repeated key makes
            // ToDictionary throw.
            return address.Substring(9).Split('&').Select(p => p.Split('='))
                          .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1]));
        }

        [Fact]
        public void NewLicenseWithoutPriorCode_IsRequestedWithOrderAndHostId_AndTheRefusalIsShown()
        {
            Ui.Run(() =>
            {
                ZenmeRen.LicenseWizard wizard = Start();
                Choose(wizard, "m_radio_individual");
                ProfOrEdNewLicense page = Page<ProfOrEdNewLicense>(wizard);
                Assert.True(page.Visible);
                Assert.Equal(GlobalStrings.PoE_ProfessionalText, Ui.Find<Label>(page, "_lblProfOrEdNewLicense").Text);
                FillOrder(page, "SO123", "C456");
                Assert.Equal(new[] { LicenseServer.LicenseServer.Refusal }, RequestRefused(page));
                // After the refusal the wizard stays on the order page and does not move on to
                // confirmation.
                Ui.WaitFor(() => page.Visible);
                Assert.True(Ui.OnScreen(page));
                Assert.False(Page<ConfirmLicensePage>(wizard).Visible);
            });
            // The request is read after Run, when the forms are already disposed.
            Dictionary<string, string> query = OnlyRequest();
            Assert.Equal("SO123", query["son"]);
            Assert.Equal("C456", query["cust"]);
            // The product fields are sent even when empty, as empty values.
            Assert.Equal("", query["priorproduct"]);
            Assert.Equal("", query["product"]);
            Assert.Equal("direct", query["method"]);
            Assert.Equal(Win32.GetMACAddress(), query["hostid"]);
            // homeuse is sent only for the home-use choice.
            Assert.False(query.ContainsKey("homeuse"));
        }

        [Fact]
        public void NewLicenseWithPriorCode_SendsThePriorProductCode()
        {
            Ui.Run(() =>
            {
                ZenmeRen.LicenseWizard wizard = Start();
                Choose(wizard, "m_radio_individual");
                ProfOrEdNewLicense page = Page<ProfOrEdNewLicense>(wizard);
                // The three parts are joined with hyphens: "AB12-CD34-EF56".
                FillOrder(page, "SO123", "C456", "AB12", "CD34", "EF56");
                RequestRefused(page);
            });
            Assert.Equal("AB12-CD34-EF56", OnlyRequest()["priorproduct"]);
        }

        [Fact]
        public void OrderPage_RefusesAnEmptyFieldOrAnImplausibleCode()
        {
            Ui.Run(() =>
            {
                ZenmeRen.LicenseWizard wizard = Start();
                Choose(wizard, "m_radio_individual");
                ProfOrEdNewLicense page = Page<ProfOrEdNewLicense>(wizard);
                Button next = Ui.Find<Button>(page, "_btnNext");
                FillOrder(page, "", "C456");
                Assert.False(next.Enabled);
                FillOrder(page, "SO123", "");
                Assert.False(next.Enabled);
                // A part with a non-alphanumeric character, or an empty middle part, keeps Next
                // disabled.
                FillOrder(page, "SO123", "C456", "AB-1", "CD34", "EF56");
                Assert.False(next.Enabled);
                FillOrder(page, "SO123", "C456", "AB12", "", "EF56");
                Assert.False(next.Enabled);
                // A click on the disabled Next must leave the page where it is.
                next.PerformClick();
                Assert.True(page.Visible);
                FillOrder(page, "SO123", "C456", "AB12", "CD34", "EF56");
                Assert.True(next.Enabled);
            });
            // None of the invalid combinations may send a request.
            Assert.Empty(_server.Requests);
        }

        [Fact]
        public void HomeUse_IsRequestedAsHomeUse()
        {
            Ui.Run(() =>
            {
                ZenmeRen.LicenseWizard wizard = Start();
                ProfOrEdChooseAction choosePage = Page<ProfOrEdChooseAction>(wizard);
                Ui.Find<RadioButton>(choosePage, "m_radio_home_use").Checked = true;
                Assert.True(Ui.Find<LinkLabel>(choosePage, "_lblMathcadHomeLicenseInfo").Visible);
                Ui.Click(choosePage, "_btnNext");
                ProfOrEdNewLicense page = Page<ProfOrEdNewLicense>(wizard);
                Assert.Equal(GlobalStrings.PoE_ProfessionalHomeUseText, Ui.Find<Label>(page, "_lblProfOrEdNewLicense").Text);
                FillOrder(page, "SO123", "C456");
                RequestRefused(page);
            });
            Assert.Equal("Y", OnlyRequest()["homeuse"]);
        }

        [Fact]
        public void RetrieveExisting_IsRequestedStraightAway_AndReturnsToTheFirstPage()
        {
            Ui.Run(() =>
            {
                ZenmeRen.LicenseWizard wizard = Start();
                ProfOrEdChooseAction page = Page<ProfOrEdChooseAction>(wizard);
                Ui.Find<RadioButton>(page, "m_radio_retrieve").Checked = true;
                // Retrieving asks the server straight from the first page, without an order page.
                Assert.Equal(new[] { LicenseServer.LicenseServer.Refusal }, RequestRefused(page));
                Ui.WaitFor(() => page.Visible);
                Assert.True(Ui.OnScreen(page));
                Assert.False(Page<ProfOrEdNewLicense>(wizard).Visible);
            });
            Dictionary<string, string> query = OnlyRequest();
            Assert.Equal(Win32.GetMACAddress(), query["hostid"]);
            Assert.False(query.ContainsKey("son"));
        }

        [Fact]
        public void UnreachableServer_OffersRetryAndCancel()
        {
            // A fresh free port with nothing listening makes the connection fail. The next test's
            // constructor restores BaseUrl.
            Settings.Default["BaseUrl"] = "http://127.0.0.1:" + FreePort() + "/license";
            Ui.Run(() =>
            {
                ZenmeRen.LicenseWizard wizard = Start();
                ProfOrEdChooseAction page = Page<ProfOrEdChooseAction>(wizard);
                Ui.Find<RadioButton>(page, "m_radio_retrieve").Checked = true;
                // Retry leads to a second failure message, which is then cancelled, so two boxes
                // appear.
                using (Dialogs dialogs = new Dialogs(DialogResult.Retry, DialogResult.Cancel))
                {
                    Ui.Click(page, "_btnNext");
                    Assert.Equal(2, dialogs.Texts.Count);
                }
                Ui.WaitFor(() => page.Visible);
                Assert.True(Ui.OnScreen(page));
            });
        }

        [Fact]
        public void Reassign_OpensTheReassignPageInTheBrowser_AndFinishes()
        {
            string bin = Path.Combine(Path.GetTempPath(), "LicenseWizardTests-" + Guid.NewGuid());
            string opened = Path.Combine(bin, "opened");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
            // The wait ensures the script is executable before the wizard can run it.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // PATH is process-wide, so it is restored in finally even if the test fails.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                Ui.Run(() =>
                {
                    ZenmeRen.LicenseWizard wizard = Start();
                    Choose(wizard, "m_radio_assign");
                    ReassignExistingLicense page = Page<ReassignExistingLicense>(wizard);
                    Assert.True(page.Visible);
                    Ui.Click(page, "_btnCreateAccount");
                    // The shell's redirect creates the file before writing to it, so existence
                    // alone could be seen while it is still empty.
                    Ui.WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).Length > 0);
                    Ui.Click(page, "_btnFinish");
                    Ui.WaitFor(() => !wizard.Visible);
                });
                // Trim drops the newline that echo adds.
                Assert.Equal(_prefix + "reassign", File.ReadAllText(opened).Trim());
                Assert.Empty(_server.Requests);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(bin, true);
            }
        }

        [Fact]
        public void SalesOrderHelp_OpensAndCloses()
        {
            Ui.Run(() =>
            {
                ZenmeRen.LicenseWizard wizard = Start();
                Choose(wizard, "m_radio_individual");
                ProfOrEdNewLicense page = Page<ProfOrEdNewLicense>(wizard);
                using (Dialogs dialogs = new Dialogs())
                {
                    // The answer is queued before the click, because the help dialog is modal and
                    // the click returns only when it closes.
                    dialogs.Press<SalesOrderHelp>("_btnDone");
                    Ui.Click(page, "m_button_help");
                    Assert.Equal(0, dialogs.Unanswered);
                }
                // The help form is a singleton that is hidden, not disposed, when it closes.
                Assert.False(SalesOrderHelp.s_SingletonHelp.Visible);
                Assert.True(page.Visible);
            });
        }

        [Fact]
        public void Cancel_AsksFirst_AndClosesOnlyOnYes()
        {
            Ui.Run(() =>
            {
                ZenmeRen.LicenseWizard wizard = Start();
                ProfOrEdChooseAction page = Page<ProfOrEdChooseAction>(wizard);
                using (Dialogs dialogs = new Dialogs(DialogResult.No))
                {
                    Ui.Click(page, "_btnCancel");
                    Assert.Equal(new[] { GlobalStrings.Question_Confirm_Cancel }, dialogs.Texts);
                }
                Assert.True(page.Visible);
                using (Dialogs dialogs = new Dialogs(DialogResult.Yes))
                    Ui.Click(page, "_btnCancel");
                Ui.WaitFor(() => !wizard.Visible);
            });
        }

        /// <summary>Runs Program.Main with the arguments and returns the UI culture the wizard opened with.</summary>
        private static string RunProgram(params string[] args)
        {
            string culture = null;
            Ui.Run(() =>
            {
                // Main blocks in the message loop, so a timer polls every 50 ms. It records the
                // culture once the wizard is up, then closes the wizard so that Main returns.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    ZenmeRen.LicenseWizard wizard = Application.OpenForms.OfType<ZenmeRen.LicenseWizard>().SingleOrDefault();
                    if (wizard != null && Page<ProfOrEdChooseAction>(wizard).Visible)
                    {
                        culture = Thread.CurrentThread.CurrentUICulture.Name;
                        timer.Stop();
                        wizard.Close();
                    }
                };
                timer.Start();
                try
                {
                    // Main is non-public and static, so it is reached by reflection.
                    typeof(ZenmeRen.LicenseWizard).Assembly.GetType("ZenmeRen.Program")
                        .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
                }
                catch (TargetInvocationException ex)
                {
                    // Unwrapping the reflection wrapper makes callers see the exception that Main
                    // itself threw.
                    throw ex.InnerException;
                }
                finally
                {
                    // A start that fails never shows the wizard; left running, the timer would
                    // close the next test's wizard.
                    timer.Dispose();
                }
            });
            return culture;
        }

        [Fact]
        public void CultureSwitch_SetsTheUICulture_AndAnUnknownNameStopsTheStart()
        {
            // The switch is given in upper case here and in lower case below. The lower-case form
            // reaches the culture lookup, since it fails with CultureNotFoundException.
            Assert.Equal("fr-FR", RunProgram("/CULTURE:fr-FR"));
            // "auto" in the registry, as in the settings, keeps the thread's culture.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\ZenmeRen"))
            {
                // This is the test account's real registry, so any prior value is saved and
                // restored.
                object saved = key.GetValue("UICulture");
                key.SetValue("UICulture", "auto");
                // Without a switch, fr-FR is still expected. The previous run set the shared UI
                // thread's culture, and "auto" keeps it.
                try { Assert.Equal("fr-FR", RunProgram()); }
                finally
                {
                    // When there was no prior value, the test's value is deleted rather than left
                    // behind.
                    if (saved == null) key.DeleteValue("UICulture"); else key.SetValue("UICulture", saved);
                }
            }
            // Ui.Run wraps every failure in a plain Exception, so the culture error is its
            // InnerException.
            Exception error = Assert.ThrowsAny<Exception>(() => RunProgram("/culture:xx-nowhere"));
            Assert.IsAssignableFrom<CultureNotFoundException>(error.InnerException);
        }
    }
}
