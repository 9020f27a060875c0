/*
 * Starts the license wizard as a single-instance Windows Forms application. It first registers a
 * fallback assembly resolver. If another process is already running from the same executable path,
 * it brings that window forward and exits. Otherwise it reads the command-line switches, picks the
 * UI culture and runs LicenseWizard. The culture comes from the /culture: argument, then the
 * UICulture setting, then the registry; if all of these are empty or "auto", the thread keeps its
 * existing UI culture. The two debug flags are static state that other code reads through the
 * properties.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Reflection;

namespace ZenmeRen
{
    internal static class Program
    {
        /// <summary>
        /// Set to true by the /debugurls switch in Main; the setter lets other code change it
        /// later.
        /// </summary>
        internal static bool DebugURLs
        {
            get { return s_DebugURLs; }
            set { s_DebugURLs = value; }
        }

        private static bool s_DebugURLs;

        /// <summary>
        /// Set to true by the /debugreg switch in Main; the setter lets other code change it later.
        /// </summary>
        internal static bool DebugRegistry
        {
            get { return s_DebugRegistry; }
            set { s_DebugRegistry = value; }
        }

        private static bool s_DebugRegistry;

        [STAThread]
        private static void Main(string[] args)
        {
            // Registered before anything else, so assemblies loaded later, including those needed
            // by the wizard, can still be found through AssemblyLoadFailedHandler.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyLoadFailedHandler);
            if (AnotherInstanceIsAlreadyRunning())
                return;

            bool manual = false;

            // Stays null when no /culture: argument is given, which sends selection on to the
            // settings and registry.
            string culture = null;
            foreach (string sArgument in args)
            {
                string sArgumentLower = sArgument.ToLower();
                // Switches are matched without regard to case and unknown ones are ignored. For
                // /culture:, Substring(9) drops the nine characters of the prefix and keeps the
                // original case, so "/CULTURE:de-DE" gives "de-DE", and a later /culture:
                // overrides an earlier one.
                if (sArgumentLower == "/manual")
                    manual = true;
                else if (sArgumentLower == "/debugurls")
                    s_DebugURLs = true;
                else if (sArgumentLower == "/debugreg")
                    s_DebugRegistry = true;
                else if (sArgumentLower.StartsWith("/culture:"))
                    culture = sArgument.Substring(9);
            }

            // first, try the culture from the /culture: argument
            if (!string.IsNullOrEmpty(culture))
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(culture);
            else
            {
                // second, try the culture from the local .config file
                culture = ZenmeRen.Properties.Settings.Default.UICulture;

                // third, try the culture from the registry
                if (culture.Trim().Length == 0 || culture.Equals("auto"))
                    culture = LicenseUtils.GetCultureFromRegistry();

                // if culture is still empty or "auto", it'll default to
                // the current thread's culture, which has already been set
                if (culture != null && culture.Length > 0 && !culture.Equals("auto"))
                {
                    // zh-Hans and zh-Hant are mapped, ignoring case, to the zh-CHS and zh-CHT
                    // names before lookup. Any other name goes to GetCultureInfo unchanged, which
                    // throws for a name it doesn't know.
                    if (string.Compare(culture, "zh-Hans", StringComparison.OrdinalIgnoreCase) == 0)
                        culture = "zh-CHS";
                    else if (string.Compare(culture, "zh-Hant", StringComparison.OrdinalIgnoreCase) == 0)
                        culture = "zh-CHT";
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(culture);
                }
            }
            // These calls come after the culture is set and before any form is created, so the
            // wizard's resources load in the chosen language and text rendering is configured
            // before the first window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            {
                // manual carries the /manual switch into the wizard.
                Wizard form = new LicenseWizard(manual);
                Application.Run(form);
            }
        }

        /// <summary>
        /// Compares every other process with the same process name by its main module path. The
        /// local path is converted to backslashes first, and the string comparison is
        /// case-sensitive. A process whose module can't be read yields null and never matches.
        /// </summary>
        private static bool AnotherInstanceIsAlreadyRunning()
        {
            Process currentProcess = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcessesByName(currentProcess.ProcessName))
            {
                if (process.Id != currentProcess.Id)
                {
                    if (Assembly.GetExecutingAssembly().Location.Replace("/", "\\") ==
                        GetMainModuleFileName(process))
                    {
                        // Brings the other instance to the foreground before this one returns and
                        // exits.
                        Microsoft.VisualBasic.Interaction.AppActivate(process.Id);
                        return true;
                    }
                }
            }
            return false;
        }

        private static Assembly AssemblyLoadFailedHandler(object sender, ResolveEventArgs e)
        {
            string name = e.Name;
            string strippedName = name.Substring(0, name.IndexOf(','));
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            di = di.Parent;
            string path = System.IO.Path.Combine(di.FullName, strippedName + ".dll");
            if (!System.IO.File.Exists(path))
                return null;
            return Assembly.LoadFile(path);
        }

        /// <summary>
        /// Returns null when reading another process's main module raises Win32Exception, so that
        /// process counts as a non-match.
        /// </summary>
        private static string GetMainModuleFileName(Process process)
        {
            try
            {
                return process.MainModule.FileName;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Event data holding a hook code with its two message parameters.
    /// </summary>
    public class HookEventArgs : EventArgs
    {
        public int HookCode;
        public IntPtr wParam;
        public IntPtr lParam;
    }

}
