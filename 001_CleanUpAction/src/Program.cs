/*
 * Runs as an uninstall cleanup step. It reads the install directory from a value under the
 * product's HKLM registry key, deletes that directory's Uninstall subfolder, writes the value to a
 * temp log, and then removes the product's per-user registry tree. Failures are swallowed at each
 * step. A separate LogWriter singleton appends single lines to another temp log file.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace CleanUpAction
{
    class Program
    {
        // Path to folder Mathcad 14 SHORTINSTIDR + /Uninstall

        static void Main(string[] args)
        {
            // A StreamWriter built from a path overwrites any earlier log from a previous run.
            StreamWriter logger = new StreamWriter(Environment.GetEnvironmentVariable("Temp") + "\\MathUninst.txt");

            RegistryKey regkey = Registry.LocalMachine;
            try
            {
                
                logger.WriteLine("++++++++++++++++++++++++++++++++++++++++++++++");
                logger.WriteLine("");

                // If the key is absent, OpenSubKey returns null and the next line throws. The
                // empty catch below then skips the folder deletion and the logging.
                regkey = regkey.OpenSubKey(@"SOFTWARE\Mathsoft\Mathcad 14");
                object regValue = regkey.GetValue("SHORTINSTALLDIR");

                RemoveUninstallFolder(regValue + @"\Uninstall");

                logger.WriteLine( regValue );
            }
            catch (Exception)
            { }
            logger.Close();
            // This call sits outside the try, so the per-user key is removed even when the HKLM
            // lookup failed.
            RemoveHKCURegkey();
        }


        // Removal of uninstall folder

        static void RemoveUninstallFolder(string dir)
        {
            // The catch covers the folder vanishing between this check and the delete. Other
            // errors, such as access denied, reach Main's catch.
            if (Directory.Exists(dir))
            {
                try 
                {
                    Directory.Delete(dir, true);
                }
                catch (DirectoryNotFoundException)
                {
                }
            }
        }

        // Removal of HKCU regkey

        static void RemoveHKCURegkey()
        {
            try
            {
                // DeleteSubKeyTree throws when the key is missing, so the empty catch turns that
                // case into a no-op.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Mathsoft\Mathcad 14");
            }
            catch
            { }
        }

        // Removal of Dot.Net log folder
        static int RemoveRegdotNetLog(string pathTo, int attempts)
        {
            // Makes five passes and ignores failures. A pass does nothing once the folder is gone,
            // and the method returns 0 whatever happened.
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    if (System.IO.Directory.Exists(pathTo))
                    {
                        System.IO.Directory.Delete(pathTo, true);
                    }
                }
                catch (Exception )
                {
                }
            }
            return 0;
        }
    }

    class LogWriter
    {
        public static string FilePath = System.Environment.GetEnvironmentVariable("TEMP") + "\\MathCadInstallLog.txt";

        private LogWriter() { }

        public System.IO.StreamWriter streamWriter;

        public static LogWriter instance = null;   //!< Static instance in the range of application life cycle

        public static LogWriter Instance
        {
            get
            {
                // The single instance is created on first access.
                if (instance == null)
                {
                    instance = new LogWriter();
                }
                return instance;
            }
        }

        public void WriteToLog(string mess)
        {
            // Each call opens the file in Append mode, creating it if absent, and disposes the
            // writer afterwards, so the file is not held open between calls.
            using (streamWriter = new System.IO.StreamWriter(new System.IO.FileStream(FilePath, System.IO.FileMode.Append)))
            {
                streamWriter.WriteLine(mess);
            }
        }
    }
}
