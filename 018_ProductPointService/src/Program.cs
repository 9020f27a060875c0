/*
 * Starts the client manager tray application. It parses the command line, picks the listening
 * port, and lets only one instance per port run by holding a machine-wide mutex named after that
 * port. The port must be set before the mutex is created, because the mutex name is built from it.
 * The winning instance sets the culture for localized strings, records the port under HKCU, and
 * runs the main form until the form closes or the service stops. After that, the port value is
 * removed from the registry.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Configuration.Install;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Xml.XPath;

using log4net;
using Microsoft.Win32;

using InternalInterface;
using ProductPointService.Intl;
using ProductPointService.Event;
using CommonUtil;

using Valbeza.Nimbus.Core.CommandLine;
using System.Security;

namespace ProductPointService
{
    static class Program
    {
        /// <summary>
        /// Used only by the obsolete checkAndStart, which limits the machine to one instance
        /// whatever the port.
        /// </summary>
        private const string _APP_GUID = @"9B570375-B11A-42da-AC6B-5D14F05B3592";
        private const string _HKCU_PortEntry = @"Software\ExampleVendor\SharePoint Products\Windchill ProductPoint Client Manager";

        static readonly ILog _log = LogManager.GetLogger(typeof(Program));
        static readonly CommandLineArguments _ClArguments = new CommandLineArguments();

        public delegate ErrorType StartService(string url, int interfaceVersion, out AgentInfo agentInfo, out IAdminService adminService);

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main(string [] args)
        {
            setProperties(args);
            _log.InfoFormat("Starting Client Manager Instance on Port: {0}", OBVITECUrlBuilder.Port);

            Program.checkAndStartMultiple();
        }

        [Obsolete]
        static void checkAndStart()
        {
            using( System.Threading.Mutex mutex = new System.Threading.Mutex(false, @"Global\" + _APP_GUID) )
            {
                if(false == mutex.WaitOne(0, false))
                {
                    return;
                }

                GC.Collect();

                setCultureInfo();
                startApplication();
            }
        }

        /// <summary>
        /// The access rule lets any authenticated user open the mutex. Because of the Global\
        /// prefix, the mutex is shared across sessions, so users in different sessions cannot start
        /// two instances on the same port. WaitOne(0) returns at once, and false means another
        /// process already holds the mutex. The mutex stays held until startApplication returns.
        /// The error text is read before setCultureInfo runs, so it uses the current UI culture and
        /// not PREFERRED_LANGUAGE.
        /// </summary>
        static void checkAndStartMultiple()
        {
            //Grant permission for mulitple users to create the mutex in the global name space.
            var sid = new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null);
            var rule = new MutexAccessRule(sid, MutexRights.FullControl, AccessControlType.Allow);
            var mutexsecurity = new MutexSecurity();
            mutexsecurity.SetAccessRule(rule);

            bool suggestedfirstowner;
            using (System.Threading.Mutex mutex = new System.Threading.Mutex(false, @"Global\" + OBVITECUrlBuilder.Port, out suggestedfirstowner, mutexsecurity))
            {
                if (false == mutex.WaitOne(0, false))
                {
                    string msg = string.Format("{0}{1}{1}{2}"
                                                , ProductPointServiceStrings.DoubleEntryError(OBVITECUrlBuilder.Port)
                                                , Environment.NewLine
                                                , ProductPointServiceStrings.PortEnvVarMsg);
                    ShowErrorStartMessageBox(msg);
                    return;
                }
                GC.Collect();

                setCultureInfo();
                startApplication();
            }
        }

        private static void ShowErrorStartMessageBox(string message)
        {
            string msgTitle = ProductPointServiceStrings.AgentMgrToolTip;
            MessageBox.Show(message, msgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// loadProperties may end the process, so the port is only assigned once the arguments have
        /// parsed.
        /// </summary>
        static void setProperties(string [] args)
        {
            loadProperties(args);
            // The command-line value, 8989 when not given, is applied first so the environment
            // variable can override it. Example: port 9000 with OBVITEC_CLIENT_MGR_PORT=9100 gives
            // 9100. A non-numeric variable is ignored.
            OBVITECUrlBuilder.Port  = _ClArguments.Port;

            // environment variable has higher precedence than CL argument
            string portValueStr = Util.ResolveUserOption("OBVITEC_CLIENT_MGR_PORT");
            int portValue;
            if( (false == string.IsNullOrEmpty(portValueStr))
                 && int.TryParse(portValueStr, out portValue) )
            {
                  OBVITECUrlBuilder.Port  = portValue;
            }
        }

        /// <summary>
        /// Subscribing to ServiceStoped lets a service shutdown end the message loop. The registry
        /// write is inside the try block, so a failure there also shows the error box. The finally
        /// block removes the value however the try block ends; OpenSubKey returns null if the key
        /// is missing, and DeleteValue with false does not throw if the value is absent.
        /// </summary>
        static void startApplication()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            EventManagerFactory.EventManager.ServiceStoped += OnServiceShutdown;

            try
            {
                // write port to registry. This information will be evaluated by uninstall process and start after install process
                using (RegistryKey hkcu = Registry.CurrentUser.CreateSubKey(_HKCU_PortEntry))
                {
                    hkcu.SetValue("Port", OBVITECUrlBuilder.Port, RegistryValueKind.DWord);
                }

                Form_Main form = new Form_Main();
                // Blocks until the form closes or Application.Exit is called.
                Application.Run(form);
            }
            catch(Exception ex)
            {
                _log.ErrorFormat("Exception while starting Client Manager: {0}", ex.Message);
                _log.Error(ex.StackTrace);

                ShowErrorStartMessageBox(string.Format("{0}{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace));
            }
            finally
            {
                // remove enty in registry
                using( RegistryKey hkcu = Registry.CurrentUser.OpenSubKey(_HKCU_PortEntry, true) )
                {
                    if( hkcu != null )
                        hkcu.DeleteValue("Port", false);
                }
            }
        }

        /// <summary>
        /// An invalid PREFERRED_LANGUAGE name makes the constructor throw, and the code falls back
        /// to the current culture. For example, "fr-FR" selects French, while "xx-bad" keeps the
        /// current culture. Passing false means the culture's default settings are used, not the
        /// user's regional overrides.
        /// </summary>
        static void setCultureInfo()
        {
            System.Globalization.CultureInfo currentCulture = System.Globalization.CultureInfo.CurrentCulture;
            string prefLanguage = Util.ResolveUserOption("PREFERRED_LANGUAGE");

            if (!string.IsNullOrEmpty(prefLanguage))
            {
                try
                {
                    currentCulture = new System.Globalization.CultureInfo(prefLanguage, false);
                }
                catch (Exception)
                {
                    currentCulture = System.Globalization.CultureInfo.CurrentCulture;
                }
            }
            ProductPointServiceStrings.Keys.UserCulture = currentCulture;
        }

        static void loadProperties(string [] args)
        {
            // A parse failure ends the process with exit code 1, before any mutex or window is
            // created.
            if( false == Parser.ParseArgumentsWithUsage(args, _ClArguments) )
            {
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Ending the message loop lets startApplication return and run its registry cleanup.
        /// </summary>
        static void OnServiceShutdown(object sender, ServiceStopEventArgs e)
        {
            Application.Exit();
        }

        class CommandLineArguments
        {
            [Argument(ArgumentType.AtMostOnce,
                      ShortName="port",
                      DefaultValue = 8989,
                      HelpText="Port the Client Manger will be Listening for the HTTP requests")]
            public int Port = 0;
        }
    }
}
