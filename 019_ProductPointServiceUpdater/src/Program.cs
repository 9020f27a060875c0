/*
 * Entry point of a single-instance updater that expects to be launched by the client manager
 * process. It opens a timestamped trace log in the temp folder and takes a machine-wide mutex, so
 * that a second copy exits at once. It then checks through WMI that its parent process is the
 * client manager executable, and runs the updater form until the form closes.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Management;
using ProductPointServiceUpdater.Properties;

namespace ProductPointServiceUpdater
{
    static class Program
    {
        private const string appGuid = "4BEC1A9B-E887-470a-9BA9-714DB29825A2";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The Global\\ prefix makes the mutex visible across all sessions on the machine, so
            // only one updater can run per machine, not just per user session.
            using (Mutex mutex = new Mutex(false, "Global\\" + appGuid))
            {
                // hh is the 12-hour clock, with tt adding AM or PM, so a start at 14:05:09 yields
                // a name ending in 02-05-09-PM.log.
                string logFileName = string.Format("windchillProductPoint-bootstrap-updater-{0:yyyy-MM-dd_hh-mm-ss-tt}.log", DateTime.Now);
                Trace.Listeners.Add(new TextWriterTraceListener(File.Create(Path.Combine(Path.GetTempPath(), logFileName))));
                
                Trace.TraceInformation("Starting Client Manager update ...");

                // A zero timeout tests the mutex without blocking, and false means another process
                // already holds it.
                if (!mutex.WaitOne(0, false))
                {
                    Trace.TraceError("Another instance of updater utility is running... exiting!");
                    Trace.Close();
                    return;
                }

                // make sure updater is started after client manager is shutdown
                int myPPid = Process.GetCurrentProcess().Id; // my Process ID
                // get Parent Process ID
                try
                {
                    // WMI is queried for this process's own row to read ParentProcessId, which is
                    // the process that launched the updater.
                    string myPPquery = string.Format("SELECT ParentProcessId FROM Win32_Process where ProcessId = {0}", myPPid);
                    WqlObjectQuery query = new WqlObjectQuery(myPPquery);
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                    ManagementObjectCollection processList = searcher.Get();
                    ManagementObjectCollection.ManagementObjectEnumerator myEnumerator = processList.GetEnumerator();
                    myEnumerator.MoveNext();
                    string parentId = myEnumerator.Current["ParentProcessId"].ToString();

                    // now that we have the ID, we can get the process
                    Process theProcess = Process.GetProcessById(int.Parse(parentId));
                    if (!theProcess.MainModule.ModuleName.Equals("ProductPointService.exe", StringComparison.OrdinalIgnoreCase))
                    {
                        Trace.TraceError("Updater not initiated by Client Manager... exiting!");
                        Trace.Close();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the parent check, such as the parent having already exited or
                    // its main module being inaccessible, is only logged, and the updater goes on
                    // to show the form.
                    Trace.TraceError("Ignoring Exception while checking parent process: {0}", ex.Message);
                    Trace.TraceError(ex.StackTrace);
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Blocks until the form closes; Updater's constructor finds this form through
                // Application.OpenForms by the name frmPPSUpdater.
                Application.Run(new frmPPSUpdater());

                Trace.Close();
            }
        }
    }
}
