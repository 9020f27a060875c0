using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ProductPointServiceUpdater;

// This test assembly run as a program by a test, with the updater's arguments
// "ProductPointService <setup url> <port>": it runs the updater's form as Program.Main does once the
// parent check has passed. Under Mono that check never passes (a Client Manager run by mono has the
// main module mono-sgen), so the jobs behind it start here. Log lines and progress go to
// updater-host.log in the temp folder.
public static class UpdaterHost
{
    [STAThread]
    public static void Main()
    {
        Trace.AutoFlush = true;
        Trace.Listeners.Add(new TextWriterTraceListener(Path.Combine(Path.GetTempPath(), "updater-host.log")));
        var form = new frmPPSUpdater();
        form.BackgroundWorker.ProgressChanged += (s, e) => Trace.WriteLine("progress " + e.ProgressPercentage);
        Application.Run(form);
        Trace.Close();
    }
}
