using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProductPointServiceUpdater
{
    public partial class frmPPSUpdater : Form
    {
        public frmPPSUpdater()
        {
            InitializeComponent();
        }

        public BackgroundWorker BackgroundWorker
        {
            get { return backgroundWorker; }
        }

        public NotifyIcon NotifyIcon
        {
            get { return notifyIcon; }
        }

        private void frmPPSUpdater_Load(object sender, EventArgs e)
        {
            // the Client Manager starts the updater with: <name> <setup url> <port>
            string[] args = Environment.GetCommandLineArgs();
            // args[0] is the executable path, so the setup URL and port are args[2] and args[3];
            // fewer arguments throw here.
            backgroundWorker.RunWorkerAsync(new string[] { args[2], args[3] });
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] setup = (string[])e.Argument;
            Updater updater = new Updater(backgroundWorker);
            updater.DownloadUri = setup[0];
            updater.ClientPort = setup[1];
            updater.StartUpdate();
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The percentage must stay within 0..100, the bar's default range, or setting Value
            // throws.
            progressBar.Value = e.ProgressPercentage;
            if (e.ProgressPercentage == 100)
            {
                Close();
            }
        }
    }
}
