using System.IO;
using Xunit;

public class CSharpSaveRegTests
{
    const string Settings = @"Software\Selnozo\Mathcad 14";
    const string Backup = @"Software\MathCad14SettingsBackup";
    /// <summary>
    /// The installer's backup folder under the user's AppData; each command copies into its own
    /// subfolder.
    /// </summary>
    static string BackupFolder(MonoSandbox box, string sub) =>
        Path.Combine(box.AppData, "Mathsoft", "Mathcad", "14", "Installation Backup", sub);

    [Fact]
    public void SetKitNumWritesKitNumberFromWorkingFolder()
    {
        using (var box = new MonoSandbox())
        {
            // The kit number is read from kitnum.txt in the working folder.
            File.WriteAllText(Path.Combine(box.Work, "kitnum.txt"), "KIT-42");
            box.Run("CSharpSaveReg.exe", "SetKitNum");
            Assert.Equal("KIT-42", box.GetValue(true, @"SOFTWARE\Selnozo\Mathcad 14\Install", "KitNumber"));
        }
    }

    [Fact]
    public void RemoveHkcuSettingsDeletesUserSettings()
    {
        using (var box = new MonoSandbox())
        {
            box.SetValues(false, Settings + @"\McadFiles", ("A", "1"));
            box.Run("CSharpSaveReg.exe", "removehkcusettings");
            // The whole settings key is removed, not only the subkey that holds the values.
            Assert.False(box.KeyExists(false, Settings));
        }
    }

    [Fact]
    public void ExportThenImportRestoresSettingsWithoutCollaboratory()
    {
        using (var box = new MonoSandbox())
        {
            box.SetValues(false, Settings + @"\McadFiles", ("LocalWorkingDirectory", "/w"), ("Collaboratory", "old"));
            // Export copies the settings under the given key into the backup key but leaves out
            // Collaboratory. Import writes them back and then deletes the backup key.
            box.Run("CSharpSaveReg.exe", "export", @"Software\Selnozo");
            Assert.Equal("/w", box.GetValue(false, Backup + @"\Mathcad 14\McadFiles", "LocalWorkingDirectory"));
            Assert.Null(box.GetValue(false, Backup + @"\Mathcad 14\McadFiles", "Collaboratory"));

            box.Run("CSharpSaveReg.exe", "removehkcusettings");
            box.Run("CSharpSaveReg.exe", "import");

            Assert.Equal("/w", box.GetValue(false, Settings + @"\McadFiles", "LocalWorkingDirectory"));
            Assert.Null(box.GetValue(false, Settings + @"\McadFiles", "Collaboratory"));
            Assert.False(box.KeyExists(false, Backup));
        }
    }

    [Fact]
    public void TemplatesAreCopiedFromUserTemplateLocation()
    {
        using (var box = new MonoSandbox())
        {
            var templates = box.Dir("templates");
            Directory.CreateDirectory(Path.Combine(templates, "EN"));
            File.WriteAllText(Path.Combine(templates, "EN", "a.xmct"), "t");
            // Templates are copied from TemplateLocation, in its TemplateLanguage subfolder.
            box.SetValues(false, @"Software\SelnoZo\Mathcad 14\Resources", ("TemplateLocation", templates), ("TemplateLanguage", "EN"));
            box.Run("CSharpSaveReg.exe", "templates");
            Assert.Equal("t", File.ReadAllText(Path.Combine(BackupFolder(box, "template"), "a.xmct")));
        }
    }

    [Fact]
    public void UserDllsAreCopiedFromInstallFolder()
    {
        using (var box = new MonoSandbox())
        {
            var install = box.Dir("install");
            Directory.CreateDirectory(Path.Combine(install, "userefi"));
            File.WriteAllText(Path.Combine(install, "userefi", "u.dll"), "d");
            box.SetValues(true, @"Software\SelnoZo\Mathcad 14", ("SHORTINSTALLDIR", install));
            // User DLLs are copied from the userefi folder under SHORTINSTALLDIR.
            box.Run("CSharpSaveReg.exe", "userdlls");
            Assert.Equal("d", File.ReadAllText(Path.Combine(BackupFolder(box, "userefi"), "u.dll")));
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void HandbooksAreCopiedAndLoggedOnlyInDebug(bool debug)
    {
        using (var box = new MonoSandbox())
        {
            var install = box.Dir("install") + "/";
            Directory.CreateDirectory(install + "handbook/hb");
            File.WriteAllText(install + "handbook/hb.hbk", "h");
            File.WriteAllText(install + "handbook/hb/page.htm", "p");
            box.SetValues(true, @"Software\SelnoZo\Mathcad 14", ("SHORTINSTALLDIR", install));
            // Number gives how many handbooks are listed; each entry, "0" upward, is a .hbk path.
            // Both the file and the folder of the same name are copied.
            box.SetValues(false, Settings + @"\Installed-Handbooks", ("Number", "1"), ("0", install + "handbook/hb.hbk"));
            // The log is written only when MATHCAD_DEBUG is set.
            if (debug) box.Env["MATHCAD_DEBUG"] = "1";

            box.Run("CSharpSaveReg.exe", "handbooks");

            Assert.Equal("h", File.ReadAllText(Path.Combine(BackupFolder(box, "handbook"), "hb.hbk")));
            Assert.Equal("p", File.ReadAllText(Path.Combine(BackupFolder(box, "handbook"), "hb", "page.htm")));
            var log = Path.Combine(BackupFolder(box, ""), "MathcadInstallerLog.txt");
            Assert.Equal(debug, File.Exists(log));
            if (debug) Assert.Contains("finished ExportHandBooks", File.ReadAllText(log));
        }
    }

    [Theory]
    [InlineData("unknown")]
    [InlineData("EXPORT")]
    public void UnknownOrCapitalisedCommandChangesNothing(string command)
    {
        using (var box = new MonoSandbox())
        {
            box.SetValues(false, Settings, ("A", "1"));
            // Commands are case-sensitive; an unknown one exits 0 with or without an argument and
            // changes nothing.
            Assert.Equal(0, box.Run("CSharpSaveReg.exe", command, @"Software\Selnozo"));
            box.Run("CSharpSaveReg.exe", command);
            Assert.Equal("1", box.GetValue(false, Settings, "A"));
            Assert.False(box.KeyExists(false, Backup));
        }
    }
}
