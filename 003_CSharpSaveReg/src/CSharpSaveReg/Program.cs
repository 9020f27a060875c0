/*
 * Backs up, restores and removes the application's per-user registry settings and copies template,
 * user DLL and handbook files into a backup folder under APPDATA, depending on the command-line
 * arguments. Main picks one operation from the first argument, or from the "export" command with a
 * key path as the second. Registry copies go through RegistryTools.CopyKey. File exports resolve a
 * source folder from registry values and pass it to PreserveDirectoryEntireFiles or PreserveFile,
 * which copy into subfolders made by GetMathcad14AppDataDirectory. Logging is appended to a file
 * in that backup folder only when the debug environment variable is set.
 */
using System;
using System.IO;
using CustomAction;
using Microsoft.Win32;

namespace CSharpSaveReg
{
    // ReSharper disable InconsistentNaming
    class Program
    {
        /// <summary>
        /// Written into the root of the backup folder; WriteToLog passes an empty subfolder name to
        /// find it.
        /// </summary>
        private const string MathcadInstallerLogFileName = "MathcadInstallerLog.txt";
        private const string KitNumRegKey = "SOFTWARE\\Selnozo\\Mathcad 14\\Install";
        private const string SixtyFourBitKitNumRegKey = @"SOFTWARE\Wow6432Node\Selnozo\Mathcad 14\Install";
        /// <summary>
        /// BackupKey copies into this key, and ImportRegistry deletes the whole tree after
        /// restoring from the nested key on the next line.
        /// </summary>
        private const string SelnozoBackUpKey = @"Software\MathCad14SettingsBackup";
        private const string SelnozoBackUpKeyM14 = @"Software\MathCad14SettingsBackup\Mathcad 14";
        private const string SelnozoKey = @"Software\Selnozo";
        private const string McadFiles = @"Software\Selnozo\Mathcad 14\McadFiles";
        private const string LMTemplateLocationKey = @"Software\SelnoZo\Mathcad 14\Default\Resources";
        private const string CUTemplateLocationKey = @"Software\SelnoZo\Mathcad 14\Resources";
        private const string CUInstalledHandbooksLocationKey = @"Software\Selnozo\Mathcad 14\Installed-Handbooks";
        private const string ShortInstallDirKey = @"Software\SelnoZo\Mathcad 14\";
        private const string Mathcad14RegistryPath = @"Software\Selnozo\Mathcad 14";
        private const string LocalWorkingDirectory = "LocalWorkingDirectory";
        private const string TemplateLocation = "TemplateLocation";
        private const string TemplateLanguage = "TemplateLanguage";
        private const string ShortInstallDir = "SHORTINSTALLDIR";
        private const string HandBooksNumber = "Number";
        /// <summary>
        /// Appended directly to the APPDATA value, so the leading backslash supplies the separator.
        /// </summary>
        private const string Mathcad14AppDataBackupPath = @"\Mathsoft\Mathcad\14\Installation Backup";
        private const string AppData = "APPDATA";

        private const string KitnumFile = "kitnum.txt";
        private const string KitNumber = "KitNumber";
        private const string SetKitNum = "setkitnum";
        private const string Templates = "templates";
        private const string RemoveHKCUSettingsCommand = "removehkcusettings";
        private const string Export = "export";
        private const string Template = "template";
        private const string UserDlls = "userdlls";
        private const string HandBooks = "handbooks";
        private const string Import = "import";
        private const string TemplateSubDir = "template";
        private const string UserefiSubDir = "userefi";
        private const string HandBookSubDir = "handbook";
        /// <summary>
        /// Set once at startup and read by WriteToLog; cleared again before Main returns.
        /// </summary>
        private static bool _writeToLogAllowed;

        static void Main(string[] args)
        {
            try
            {
                // Any non-empty value turns logging on; an unset variable gives null and leaves it
                // off.
                _writeToLogAllowed = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MATHCAD_DEBUG"));
            }
            catch (Exception)
            {
                _writeToLogAllowed = false;
            }
            
            // With no arguments the program does nothing.
            if (args != null && args.Length > 0)
            {
                string command;
                if (args.Length == 1)
                {
                    // Single-word commands are matched case-insensitively by lowering them first;
                    // unknown words are ignored.
                    command = args[0].ToLower();
                    switch (command)
                    {
                        case SetKitNum:
                            SetKitNumToRegistry();
                            break;
                        case RemoveHKCUSettingsCommand:
                            RemoveHKCUSettings();
                            break;
                        case Import:
                            ImportRegistry();
                            break;
                        case Templates:
                            ExportTemplates();
                            break;
                        case UserDlls:
                            ExportUserDlls();
                            break;
                        case HandBooks:
                            ExportHandBooks();
                            break;
                    }
                }

                // The two-argument form is matched as given, without lowering, so only "export" in
                // lower case runs BackupKey.
                if (args.Length == 2)
                {
                    string command1 = args[0];
                    string key = args[1];
                    switch (command1)
                    {
                        case Export:
                            BackupKey(key);
                            break;
                    }
                }
            }
            _writeToLogAllowed = false;
        }

        /// <summary>
        /// Reopens the log file in append mode on every call and creates the backup folder first if
        /// it is missing.
        /// </summary>
        private static void WriteToLog(string message)
        {
            if (_writeToLogAllowed)
            {
                var mathcad14AppDataDirectory = GetMathcad14AppDataDirectory(string.Empty);
                using (StreamWriter logWriter = new StreamWriter(mathcad14AppDataDirectory + '\\' + MathcadInstallerLogFileName, true))
                {
                    logWriter.WriteLine(message.ToCharArray());
                }
            }
        }

        /// <summary>
        /// Deletes the whole application tree under HKCU; any failure, such as the key not
        /// existing, is swallowed.
        /// </summary>
        private static void RemoveHKCUSettings()
        {
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(Mathcad14RegistryPath);
            }
            catch { }
        }

        /// <summary>
        /// The copy runs before the delete, so if the copy throws, the backup is kept for a later
        /// attempt.
        /// </summary>
        private static void ImportRegistry()
        {
            try
            {
                RegistryTools tool = new RegistryTools();
                tool.CopyKey(Registry.CurrentUser, SelnozoBackUpKeyM14, Mathcad14RegistryPath);
                Registry.CurrentUser.DeleteSubKeyTree(SelnozoBackUpKey);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Looks for the template folder first in HKCU resources, then in the HKLM default
        /// resources; only if neither key opens does it fall back to the working directory. For
        /// example, TemplateLocation "C:\T" and TemplateLanguage "EN" give "C:\T\EN". If a
        /// resources key opens but lacks either value, the path stays empty and nothing is copied.
        /// </summary>
        private static void ExportTemplates()
        {
            try
            {
                WriteToLog("started ExportTemplates");
                string pathToTemplates = string.Empty;
                RegistryKey key = Registry.CurrentUser;
                key = key.OpenSubKey(CUTemplateLocationKey);
                if (key == null)
                {
                    key = Registry.LocalMachine;
                    key = key.OpenSubKey(LMTemplateLocationKey);
                }
                if (key != null)
                {
                    var templateLocation = key.GetValue(TemplateLocation);
                    var templateLanguage = key.GetValue(TemplateLanguage);
                    if (templateLocation != null && templateLanguage != null)
                    {
                        pathToTemplates = templateLocation + @"\" + templateLanguage;
                    }
                }
                else
                {
                    key = Registry.CurrentUser;
                    key = key.OpenSubKey(McadFiles);
                    if (key != null)
                    {
                        // A missing LocalWorkingDirectory value concatenates as empty, giving
                        // "\template", which still passes the emptiness check below.
                        pathToTemplates = key.GetValue(LocalWorkingDirectory) + @"\template";
                    }
                }

                if (!string.IsNullOrEmpty(pathToTemplates))
                {
                    PreserveDirectoryEntireFiles(pathToTemplates, TemplateSubDir);
                }
                else
                {
                    WriteToLog(string.Format("path to templates wasn't found"));
                }
            }
            catch (Exception ex)
            {
                WriteToLog(string.Format("catch exception {0}", ex.Message));
            }

            WriteToLog("finished ExportTemplates");
        }

        /// <summary>
        /// Copies the top-level files of the userefi folder under the install directory into the
        /// userefi backup subfolder.
        /// </summary>
        private static void ExportUserDlls()
        {
            WriteToLog("started ExportUserDlls");

            try
            {
                var pathToInstallDir = GetPathToInstallDir();
                if (!string.IsNullOrEmpty(pathToInstallDir))
                {
                    PreserveDirectoryEntireFiles(pathToInstallDir + @"\userefi", UserefiSubDir);
                }
                else WriteToLog("Can't get value of ShortInstallDir");
            }
            catch (Exception ex)
            {
                WriteToLog(string.Format("catch exception {0}", ex.Message));
            }

            WriteToLog("finished ExportUserDlls");
        }

        /// <summary>
        /// Reads SHORTINSTALLDIR from HKLM. An empty string is the failure signal for callers,
        /// returned both when the key is missing and when the value is absent, because ToString on
        /// the null value throws and is caught here.
        /// </summary>
        private static string GetPathToInstallDir()
        {
            try
            {
                RegistryKey key = Registry.LocalMachine;
                key = key.OpenSubKey(ShortInstallDirKey);
                if (key != null)
                {
                    return key.GetValue(ShortInstallDir).ToString();
                }
                WriteToLog("Can't open ShortInstallDirKey");
            }
            catch (Exception ex)
            {
                WriteToLog(string.Format("catch exception {0}", ex.Message));
            }
            return string.Empty;
        }

        /// <summary>
        /// The key holds a count in "Number" and one file path per value named "0", "1", and so on.
        /// For each path under the install folder, it copies the file and the files of the folder
        /// beside it that has the file's name without its extension. For example,
        /// "C:\App\handbook\Book.hbk" copies that file into handbook and "C:\App\handbook\Book"
        /// into handbook\Book. There is no catch here, so an exception ends the loop and reaches
        /// ExportHandBooks.
        /// </summary>
        private static void ExportInstalledHandBooks()
        {
            RegistryKey key = Registry.CurrentUser;
            key = key.OpenSubKey(CUInstalledHandbooksLocationKey);
            if (key != null)
            {
                WriteToLog("started Export of installed HandBooks");
                var number = key.GetValue(HandBooksNumber);
                int handBooksNumber;

                // A missing or non-numeric count skips the loop but still logs completion.
                if (number != null && int.TryParse(number.ToString(), out handBooksNumber))
                {
                    for (int i = 0; i < handBooksNumber; i++)
                    {
                        var location = key.GetValue(i.ToString());
                        if (!string.IsNullOrEmpty(location.ToString()))
                        {
                            var dirName = Path.GetDirectoryName(location.ToString());
                            if (IsLocatedUnderInstallationFolder(dirName))
                            {
                                var fileName = Path.GetFileNameWithoutExtension(location.ToString());
                                if (!string.IsNullOrEmpty(dirName) && !string.IsNullOrEmpty(fileName))
                                {
                                    PreserveFile(location.ToString(), HandBookSubDir);
                                    PreserveDirectoryEntireFiles(dirName + '\\' + fileName, HandBookSubDir + '\\' + fileName);
                                }
                            }
                        }
                    }
                }
                WriteToLog("finished Export of installed HandBooks");
            }
        }

        /// <summary>
        /// Compares paths segment by segment with case-sensitive Equals after trimming trailing
        /// separators. For example, install "C:\App\" splits to ["C:","App"], and "C:\App\handbook"
        /// matches both leading segments, giving true; "C:\Apps" fails on the second. The install
        /// directory is read from the registry again on every call.
        /// </summary>
        private static bool IsLocatedUnderInstallationFolder(string dirName)
        {
            var pathToInstallDir = GetPathToInstallDir();
            var installDir = pathToInstallDir.TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);
            var dir = dirName.TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);
            if (installDir.Length <= dir.Length)
            {
                for (int i = 0; i < installDir.Length; i++)
                {
                    if (!installDir[i].Equals(dir[i]))
                        return false;
                }
                //this is under the installation folder
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the top-level files of the handbook folder, then the files of each direct
        /// subfolder into a matching backup subfolder; deeper levels are not copied. The folder
        /// path is built by plain concatenation, so it relies on the stored install directory
        /// ending in a separator; for example, "C:\App\" gives "C:\App\handbook".
        /// </summary>
        private static void ExportCopiedHandBooks()
        {
            WriteToLog("started ExportCopiedHandBooks");

            try
            {
                var pathToInstallDir = GetPathToInstallDir();
                if (!string.IsNullOrEmpty(pathToInstallDir))
                {
                    var handBooksDirectoryPath = pathToInstallDir + HandBookSubDir;
                    PreserveDirectoryEntireFiles(handBooksDirectoryPath, HandBookSubDir);

                    DirectoryInfo handBooksDirectory = new DirectoryInfo(handBooksDirectoryPath);
                    DirectoryInfo[] subDirectories = handBooksDirectory.GetDirectories();
                    foreach (var directory in subDirectories)
                    {
                        PreserveDirectoryEntireFiles(handBooksDirectoryPath + @"\" + directory.Name, HandBookSubDir + @"\" + directory.Name);
                    }
                }
                else WriteToLog("Can't get value of ShortInstallDir");
            }
            catch (Exception ex)
            {
                WriteToLog(string.Format("catch exception {0}", ex.Message));
            }

            WriteToLog("finished ExportCopiedHandBooks");
        }
        
        private static void ExportHandBooks()
        {
            try
            {
                WriteToLog("started ExportHandBooks");

                // An exception from the installed-handbook export jumps to the catch, so the
                // copied-handbook export below is skipped in that case.
                ExportInstalledHandBooks();
                ExportCopiedHandBooks();
            }
            catch (Exception ex)
            {
                WriteToLog(string.Format("catch exception {0}", ex.Message));
            }

            WriteToLog("finished ExportHandBooks");
        }

        /// <summary>
        /// Reads kitnum.txt from the current working directory and stores its whole content,
        /// including any trailing newline, as the value.
        /// </summary>
        private static void SetKitNumToRegistry()
        {
            WriteToLog("started SetKitNumToRegistry");
            try
            {
                using (StreamReader reader = new StreamReader(KitnumFile))
                {
                    string kitNum = reader.ReadToEnd();
                    CreateKeyAndSetKitNumValue(KitNumRegKey, kitNum);
                }
            }
            catch (Exception ex)
            {
                WriteToLog(string.Format("catch exception {0}", ex.Message));
            }

            WriteToLog("finished SetKitNumToRegistry");
        }

        /// <summary>
        /// CreateSubKey opens the key if it already exists, so a previous KitNumber is overwritten;
        /// writing under HKLM needs administrative rights, and a failure throws to the caller's
        /// catch.
        /// </summary>
        private static void CreateKeyAndSetKitNumValue(string key, string value)
        {
            RegistryKey regKey = Registry.LocalMachine.CreateSubKey(key);
            if (regKey != null)
            {
                WriteToLog(string.Format("Write KitNumRegKey value to {0}", regKey.Name));
                regKey.SetValue(KitNumber, value);
            }
            else
                WriteToLog(string.Format("Failed to create KitNumRegKey -{0}", key));
        }

        private static void BackupKey(string key)
        {
            RegistryTools tool = new RegistryTools();
            try
            {
                // The selected key is copied to sit directly as the backup key, so passing
                // Software\Selnozo makes Mathcad 14 land at the path Import restores from.
                tool.CopyKey(Registry.CurrentUser, key, SelnozoBackUpKey);
                // Runs only after a successful copy, because it edits the copied tree and not the
                // source.
                RemoveOldCollabValue();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the key writable, as DeleteValue requires; DeleteValue throws when the value is
        /// absent, and that is swallowed.
        /// </summary>
        private static void RemoveOldCollabValue()
        {
            try
            {
                RegistryKey mcadFilesKey = Registry.CurrentUser;
                mcadFilesKey = mcadFilesKey.OpenSubKey(SelnozoBackUpKey + '\\' + "Mathcad 14" + '\\' + "McadFiles", true);
                if (mcadFilesKey != null)
                {
                    mcadFilesKey.DeleteValue("Collaboratory");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Joins APPDATA, the backup path and the subfolder name, and creates the folder, including
        /// missing parents, if needed; an empty name yields the backup root with a trailing
        /// backslash.
        /// </summary>
        private static string GetMathcad14AppDataDirectory(string targetSubDirectory)
        {
            var dirPath = Environment.GetEnvironmentVariable(AppData) + Mathcad14AppDataBackupPath + '\\' + targetSubDirectory;
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);

            return dirPath;
        }

        /// <summary>
        /// The destination folder is created before the try, so a failure there reaches the caller.
        /// Copies are flat and never overwrite: CopyTo throws IOException for an existing target,
        /// which skips only that file and keeps the earlier backup. Any other exception, such as a
        /// missing source folder, ends the whole copy silently.
        /// </summary>
        private static void PreserveDirectoryEntireFiles(string directoryPath, string subDirectoryName)
        {
            string path = GetMathcad14AppDataDirectory(subDirectoryName);
            try
            {
                DirectoryInfo directory = new DirectoryInfo(directoryPath);
                var files = directory.GetFiles();
                WriteToLog(string.Format("there are {0} files to copy", files.Length));
                foreach (var file in files)
                {
                    try
                    {
                        file.CopyTo(path + @"\" + file.Name);
                    }
                    catch (IOException)
                    {

                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Like the directory copy, an existing target is never overwritten, and every failure is
        /// swallowed.
        /// </summary>
        private static void PreserveFile(string filePath, string subDirectoryName)
        {
            string path = GetMathcad14AppDataDirectory(subDirectoryName);
            try
            {
                FileInfo file = new FileInfo(filePath);
                file.CopyTo(path + @"\" + file.Name);
            }
            catch (Exception)
            {
            }
        }
    }
}
