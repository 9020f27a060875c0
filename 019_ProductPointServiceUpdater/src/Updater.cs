/*
 * Replaces the installed client manager with a new MSI build and reports progress through the
 * updater form's BackgroundWorker. StartUpdate runs the steps in a fixed order. It reads the
 * install path and product code from the registry, asks the running client manager to shut down
 * over HTTP, and waits for its process to exit. It then downloads the new setup, uninstalls the
 * old product with msiexec, installs the new setup into the same folder, and launches the new
 * client manager on the same port. The registry step fills the fields that later steps read, and
 * the caller must set DownloadUri and ClientPort before StartUpdate.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Management;
using Microsoft.Win32;

namespace ProductPointServiceUpdater
{
    internal class Updater
    {        
        /// <summary>
        /// The worker and tray icon are taken from the open form found by name, so that form must
        /// already be open or the constructor throws a NullReferenceException.
        /// </summary>
        public Updater(BackgroundWorker worker)
        {
            this._mainForm = Application.OpenForms["frmPPSUpdater"] as frmPPSUpdater;
            this._worker = _mainForm.BackgroundWorker;
            this._trayIcon = _mainForm.NotifyIcon;            
        }

        /// <summary>
        /// URL of the new MSI, passed unchanged to WebClient.DownloadFile.
        /// </summary>
        public string DownloadUri
        {
            get;
            set;
        }

        /// <summary>
        /// Port of the running client manager; it is used for the shutdown request and again as the
        /// /port: argument of the new instance, so the new one is started on the port the old one
        /// was reached on.
        /// </summary>
        public string ClientPort
        {
            get;
            set;
        }

        #region Private Members
        /// <summary>
        /// Set by GetInstallationInfo; it is the TARGETDIR for the new install and the folder the
        /// new executable is started from.
        /// </summary>
        string _installPath;
        /// <summary>
        /// Set by GetInstallationInfo; it is the MSI product code passed to msiexec /x.
        /// </summary>
        string _productCode;
        BackgroundWorker _worker;
        NotifyIcon _trayIcon;
        frmPPSUpdater _mainForm;
        /// <summary>
        /// Format string whose {0} receives ClientPort; CloseClientManager appends Shutdown to the
        /// result.
        /// </summary>
        readonly string ClientManagerUri = "http://127.0.0.1:{0}/WindchillProductPointClientServices/";
        readonly string RegKey32 = @"Software\VALBEZA\Windchill ProductPoint Client Manager";
        /// <summary>
        /// Registry path under which a 64-bit process sees entries written to the 32-bit registry
        /// view.
        /// </summary>
        readonly string RegKey64 = @"Software\Wow6432Node\VALBEZA\Windchill ProductPoint Client Manager";
        #endregion

        /// <summary>
        /// Progress goes to 40 after shutdown, 60 after uninstall, 80 after install, and 100 in the
        /// finally block whatever the outcome. Only a failed download restarts the old client
        /// manager, because it is still installed at that point; a failure after uninstalling exits
        /// with no client manager running. Unexpected exceptions are logged and swallowed, and the
        /// success path does not call Application.Exit here.
        /// </summary>
        public void StartUpdate()
        {
            try
            {
                Trace.TraceInformation("Trying get installation info from registry...");
                if (!GetInstallationInfo())
                {
                    Trace.TraceError("Could not get intallation info... exiting!");
                    Application.Exit();
                    return;
                }

                Trace.TraceInformation("Trying to close Client Manager... ");
                if (!CloseClientManager())
                {
                    Trace.TraceError("Could not close Client Manager... exiting!");
                    Application.Exit();
                    return;
                }
                _worker.ReportProgress(40);


                Trace.TraceInformation("Downloading setup {0}", DownloadUri);
                string msiFile = DownloadSetup();
                Trace.TraceInformation("Downloaded setup to file {0}", msiFile);
                // DownloadSetup signals failure with an empty string, not null.
                if (msiFile.Equals(string.Empty))
                {
                    Trace.TraceError("Could not download new setup... exiting!");
                    StartClientManager();
                    Application.Exit();
                    return;
                }

                Trace.TraceInformation("Uninstalling existing setup...");
                if (!UnInstallClientmanager())
                {
                    Trace.TraceError("Could not un-install existing Client Manager... exiting!");
                    Application.Exit();
                    return;
                }
                _worker.ReportProgress(60);

                Trace.TraceInformation("Installing new setup...");
                if (!InstallNewClientmanager(msiFile))
                {
                    Trace.TraceError("Could not Install new Client Manager... exiting!");
                    Application.Exit();
                    return;
                }
                _worker.ReportProgress(80);

                Trace.TraceInformation("Starting new Client Manager...");
                if (!StartClientManager())
                {
                    Trace.TraceError("Could not start new Client Manager... exiting!");
                    Application.Exit();
                    return;
                }

                Trace.TraceInformation("Update completed sucessfully!");
            }
            catch (Exception ex)
            {
                Trace.TraceError("Unexpected error while updating Client Manager: {0}", ex.Message);
                Trace.TraceError(ex.StackTrace);
            }
            finally
            {
                _worker.ReportProgress(100);
            }
        }

        string DownloadSetup()
        {
            // A fresh GUID gives each download its own file name in the temp folder, so an older
            // leftover .msi is never picked up.
            Guid tempFileGuid = Guid.NewGuid();
            string msiFileName = Path.Combine(Path.GetTempPath(), string.Format(@"{0}.msi", tempFileGuid));

            try
            {
                WebClient wc = new WebClient();
                wc.DownloadFile(DownloadUri, msiFileName);
            }
            catch (WebException wex)
            {
                // Only WebException is turned into the empty-string result; other exception types
                // propagate to StartUpdate's catch.
                Trace.TraceError("Error while downloading new setup: {0}", wex.Message);
                Trace.TraceError(wex.StackTrace);
                return string.Empty;
            }

            if (!File.Exists(msiFileName))
            {
                Trace.TraceError("Downloaded, but could not find file {0}", msiFileName);
                return string.Empty;
            }

            return msiFileName;
        }

        bool GetInstallationInfo()
        {
            RegistryKey ppsReg = null;
            // IntPtr.Size reflects the bitness of this process, not of the OS: 4 for a 32-bit
            // process, 8 for a 64-bit one. A 32-bit process on 64-bit Windows is redirected to the
            // Wow6432Node view automatically.
            if (IntPtr.Size == 4)
            {
                ppsReg = Registry.LocalMachine.OpenSubKey(RegKey32);
                Trace.TraceInformation("Updating a 32-bit machine...");
            }
            else if (IntPtr.Size == 8)
            {
                ppsReg = Registry.LocalMachine.OpenSubKey(RegKey64);
                Trace.TraceInformation("Updating a 64-bit machine...");
            }
            else
            {
                Trace.TraceError("Not a 32-bit or 64-bit machine!!!!");
                return false;
            }

            if (ppsReg != null)
            {
                // The as casts turn missing or non-string values into null, which the emptiness
                // check below rejects.
                _installPath = ppsReg.GetValue("InstallPath") as string;
                _productCode = ppsReg.GetValue("ProductCode") as string;
                if (string.IsNullOrEmpty(_installPath) || string.IsNullOrEmpty(_productCode))
                {
                    Trace.TraceError("One of the registry keys is empty!");
                    return false;
                }
            }
            else
            {
                Trace.TraceError("Unable to find registry key!");
                return false;
            }
            return true;
        }

        bool CloseClientManager()
        {
            // Repeats Program's WMI lookup of the parent process, which is treated as the client
            // manager. The lookup happens before the shutdown request so that the code can wait
            // for that process to exit afterwards.
            int myPPid = Process.GetCurrentProcess().Id; // my Process ID
            // get Parent Process ID
            string myPPquery = string.Format("SELECT ParentProcessId FROM Win32_Process where ProcessId = {0}", myPPid);
            WqlObjectQuery query = new WqlObjectQuery(myPPquery);
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
            ManagementObjectCollection processList = searcher.Get();
            ManagementObjectCollection.ManagementObjectEnumerator myEnumerator = processList.GetEnumerator();
            myEnumerator.MoveNext();
            string parentId = myEnumerator.Current["ParentProcessId"].ToString();

            // now that we have the ID, we can get the process
            Process clientManager = Process.GetProcessById(int.Parse(parentId));

            // ClientPort is formatted into the base URI and Shutdown is appended; if ClientPort is
            // unset, the port part is empty.
            string shutHandlerUri = string.Format(ClientManagerUri, ClientPort) + "Shutdown";
            HttpWebRequest http = WebRequest.Create(shutHandlerUri) as HttpWebRequest;
            try
            {
                HttpWebResponse response = http.GetResponse() as HttpWebResponse;
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    Trace.TraceError("Unexpected response from client manager {0}", response.StatusCode);
                    return false;
                }
            }
            catch (WebException wex)
            {
                // A WebException is only logged, and the code still waits for the process to exit,
                // so a client manager that closes anyway still counts as closed.
                Trace.TraceError("Exception while closing client manager...");
                Trace.TraceError(wex.StackTrace);
            }

            // Waits at most 30 s (30000 ms) for the parent to exit; a timeout aborts the update
            // before anything is downloaded or uninstalled.
            if (clientManager.WaitForExit((int)(TimeSpan.FromSeconds(30).TotalMilliseconds)))
            {
                Trace.TraceInformation("Closed client manager");
            }
            else
            {
                Trace.TraceError("Timed out while closing client manager!");
                return false;
            }
            return true;
        }

        bool UnInstallClientmanager()
        {
            // Quotes are stripped before re-quoting, so both {ABC} and "{ABC}" become /qb /x
            // "{ABC}". WaitForExit has no timeout, and only exit code 0 counts as success.
            string unInstallParams = string.Format("/qb /x \"{0}\"", _productCode.Replace("\"", string.Empty));
            ProcessStartInfo unInstallPsi = new ProcessStartInfo("msiexec.exe", unInstallParams);
            try
            {
                using (Process p = Process.Start(unInstallPsi))
                {
                    p.WaitForExit();
                    return p.ExitCode == 0;
                }
            }
            catch (Win32Exception wex)
            {
                Trace.TraceError("Error Un-installing client manager {0}", wex.Message);
                Trace.TraceError(wex.StackTrace);
                return false;
            }
        }

        bool InstallNewClientmanager(string installMsiFile)
        {
            // Installing into the folder read from the registry lets StartClientManager find the
            // executable at the same path. Like the uninstall, it blocks until the installer exits
            // and requires exit code 0.
            string installParams = string.Format("/qb TARGETDIR=\"{0}\"", _installPath);
            ProcessStartInfo installPsi = new ProcessStartInfo(installMsiFile, installParams);
            try
            {
                using (Process p = Process.Start(installPsi))
                {
                    p.WaitForExit();
                    return p.ExitCode == 0;
                }
            }
            catch (Win32Exception wex)
            {
                Trace.TraceError("Error Installing client manager {0}", wex.Message);
                Trace.TraceError(wex.StackTrace);
                return false;
            }
        }

        bool StartClientManager()
        {
            // For example, an install path of C:\App gives C:\App\ followed by the executable
            // name.
            string clientManagerPath = string.Format(@"{0}{1}{2}", _installPath, Path.DirectorySeparatorChar, "ProductPointService.exe");
            ProcessStartInfo startPsi = new ProcessStartInfo(clientManagerPath);
            startPsi.WorkingDirectory = _installPath;
            startPsi.Arguments = string.Format(@"/port:{0}", ClientPort);
            try
            {
                // The process is not awaited: disposing the Process object only releases this
                // handle and leaves the client manager running, so true means only that it was
                // launched.
                using (Process p = Process.Start(startPsi))
                {
                }
            }
            catch (Win32Exception wex)
            {
                Trace.TraceError("Error starting new client manager {0}", wex.Message);
                Trace.TraceError(wex.StackTrace);
                return false;
            }

            return true;
        }
    }
}
