/*
 * Tracks whether a newer client manager is available and launches the updater for it, as a
 * process-wide singleton. checkForUpdate compares the installed product version, read from the
 * local-machine registry, with the offered ClientManagerInfo; it keeps the newest offer and raises
 * UpdateAvailable. invokeUpdate then copies the updater executable to a temporary name and starts
 * it with the stored download URL. The public methods and both property getters are synchronized
 * on the instance, so checks, launches and reads never interleave, and UpdateAvailable handlers
 * run on the checking thread while that lock is held.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;
using CommonUtil;

namespace ProductPointService
{
    /// <summary>
    /// Utility used for Client Manager update.
    /// </summary>
    internal class ServiceUpdate
    {

        #region public properties

        // The updater utility executable
        private static readonly string UpdaterExecutable = "ProductPointServiceUpdater.exe";

        private static readonly log4net.ILog _log = log4net.LogManager.GetLogger(typeof(ServiceUpdate));

        private static readonly ServiceUpdate _instance = new ServiceUpdate();

        /// <summary>
        /// Set together with _clientManagerInfo by checkForUpdate. A null info means there is
        /// nothing to install.
        /// </summary>
        private bool _isUpdateAvailable = false;

        private ClientManagerInfo _clientManagerInfo;

        public event EventHandler UpdateAvailable;
        
        #endregion

        #region singleton

        private ServiceUpdate()
        {

        }

        public static ServiceUpdate Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion

        #region public methods

        public bool IsUpdateAvailable
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _isUpdateAvailable;
            }
        }

        /// <summary>
        /// Gets the downloaded ClientManagerInfo.
        /// </summary>
        public ClientManagerInfo ClientManagerInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _clientManagerInfo;
            }
        }

        #endregion

        #region private variables
        private readonly string RegKey32 = @"Software\VALBEZA\Windchill ProductPoint Client Manager";
        /// <summary>
        /// Both paths are read under HKEY_LOCAL_MACHINE; the second goes through Wow6432Node, the
        /// 32-bit view of the registry on 64-bit Windows.
        /// </summary>
        private readonly string RegKey64 = @"Software\Wow6432Node\VALBEZA\Windchill ProductPoint Client Manager";

        #endregion
        #region package private methods


        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool checkForUpdate(ClientManagerInfo clientManagerInfo)
        {
            _log.Info("Checking for Client Manager Updates...");

            if (clientManagerInfo != null)
            {
                string msiVersion = getMsiVersionFromRegistry();

                if (!string.IsNullOrEmpty(msiVersion))
                {
                    // new Version throws if the registry string is not a dotted version, and that
                    // exception leaves this method.
                    Version currentVersion = new Version(msiVersion);
                    Version availableVersion = clientManagerInfo.ClientManagerVersion;

                    _log.DebugFormat("Current version is {0} | Available version is {1}", currentVersion, availableVersion);

                    if (currentVersion.CompareTo(availableVersion) < 0)
                    {
                        _log.InfoFormat("New version of client manager available at server url {0}", clientManagerInfo.DownloadUrl);

                        _isUpdateAvailable = true;

                        // Keeps the highest offer seen so far. With 2.0 installed and 3.0 stored,
                        // a later offer of 2.5 still flags an update but does not replace 3.0.
                        if (_clientManagerInfo == null)
                        {
                            _clientManagerInfo = clientManagerInfo;
                        }
                        else
                        {
                            if (_clientManagerInfo.ClientManagerVersion.CompareTo(availableVersion) < 0)
                            {
                                _clientManagerInfo = clientManagerInfo;
                            }
                        }

                        // notify the subscribers about update.
                        notifyUpdateAvailable();
                    }
                    else
                    {
                        _log.Debug("No updates available for Client manager");

                        _isUpdateAvailable = false;
                        _clientManagerInfo = null;
                    }
                }
                else
                {
                    _log.Error("No MSI version information found in registry");
                }
            }

            // Read through the synchronized getter; the lock is already held here, so it is simply
            // re-entered.
            return IsUpdateAvailable;
        }

        /// <summary>
        /// Launches the updater utility.
        /// Note that the client manager service should shutdown itself for updates to complete.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void invokeUpdate(object sender, EventArgs args)
        {
            // The signature matches EventHandler, so this method can be subscribed directly to an
            // event such as UpdateAvailable. It only logs a warning unless checkForUpdate has
            // stored an offer.
            if (_clientManagerInfo != null)
            {
                _log.InfoFormat("Updater utility Invoked for url {0}", _clientManagerInfo.DownloadUrl);

                try
                {
                    // copy the executable to temp folder so that the original is not locked.
                    string sourcePath = Path.GetTempPath();
                    // A new GUID name on each launch means an earlier temporary copy, even one
                    // still running, is never overwritten.
                    string executableName = string.Format("{0}.exe", Guid.NewGuid());
                    string destinationPath = Path.Combine(sourcePath, executableName);

                    // The source is a relative path, resolved against the current working
                    // directory. A missing file throws, and the exception is only logged.
                    File.Copy(UpdaterExecutable, destinationPath, true);

                    // Space-separated arguments: the fixed service name, the download URL, then
                    // the port from OBVITECUrlBuilder.
                    string arguments = string.Format("{0} {1} {2}",
                                "ProductPointService",
                                _clientManagerInfo.DownloadUrl,
                                OBVITECUrlBuilder.Port
                                );

                    ProcessStartInfo psi = new ProcessStartInfo(destinationPath, arguments);

                    psi.WorkingDirectory = sourcePath;

                    // Disposing the Process object releases only the handle; the updater keeps
                    // running, and this method does not wait for it to exit.
                    using (Process process = Process.Start(psi))
                    {

                    }
                }
                catch (Exception ex)
                {
                    _log.ErrorFormat("Exception while invoking Updater utility: {0}", ex.Message);
                    _log.Error(ex.StackTrace);
                }

            }
            else
            {
                _log.Warn("Failed to Invoke Updater utility as there is no server information!!");
            }
        }

        #endregion

        #region private methods
        private void notifyUpdateAvailable()
        {
            // Copying the handler to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            EventHandler handler = UpdateAvailable;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the MSI version of the currently installed client manager.
        /// </summary>
        /// <returns></returns>
        private string getMsiVersionFromRegistry()
        {
            RegistryKey regKey = null;
            string versionStr = null;

            // IntPtr.Size gives this process's bitness (4 or 8 bytes), which selects the registry
            // path; any other size leaves regKey null and logs an error.
            if (IntPtr.Size == 4)
            {
                regKey = Registry.LocalMachine.OpenSubKey(RegKey32);
                _log.Debug("Reading MSI version for 32-bit machine...");
            }
            else if (IntPtr.Size == 8)
            {
                regKey = Registry.LocalMachine.OpenSubKey(RegKey64);
                _log.Debug("Reading MSI version for 64-bit machine...");
            }

            if (regKey != null)
            {
                // The "as string" cast yields null when ProductVersion is missing or stored as a
                // non-string type, and the caller then treats the version as absent.
                versionStr = regKey.GetValue("ProductVersion") as string;

                if (string.IsNullOrEmpty(versionStr))
                {
                    _log.Error("MSI ProductVerion not found in registry");
                }
            }
            else
            {
                _log.Error("Unable to find registry key!");
            }

            return versionStr;
        }

        #endregion
    }
}
