using System.IO;
using Xunit;

public class CleanUpActionTests
{
    const string MachineKey = @"SOFTWARE\Mathsoft\Mathcad 14";
    const string UserKey = @"Software\Mathsoft\Mathcad 14";

    [Fact]
    public void RemovesUninstallFolderLogsItAndDeletesUserKey()
    {
        using (var box = new MonoSandbox())
        {
            var install = box.Dir("install");
            Directory.CreateDirectory(Path.Combine(install, "Uninstall", "sub"));
            // SHORTINSTALLDIR names the install folder; its Uninstall folder is removed with all
            // subfolders, and the path is logged to MathUninst.txt in the temp folder.
            box.SetValues(true, MachineKey, ("SHORTINSTALLDIR", install));
            box.SetValues(false, UserKey, ("Any", "1"));

            Assert.Equal(0, box.Run("CleanUpAction.exe"));

            Assert.False(Directory.Exists(Path.Combine(install, "Uninstall")));
            Assert.Contains(install, File.ReadAllText(Path.Combine(box.Temp, "MathUninst.txt")));
            Assert.False(box.KeyExists(false, UserKey));
        }
    }

    [Fact]
    public void WithoutMachineKeyStillDeletesUserKey()
    {
        using (var box = new MonoSandbox())
        {
            box.SetValues(false, UserKey, ("Any", "1"));

            Assert.Equal(0, box.Run("CleanUpAction.exe"));

            Assert.False(box.KeyExists(false, UserKey));
            // Without the machine key no path is logged, yet the log is still written and the user
            // key deleted.
            Assert.DoesNotContain("/", File.ReadAllText(Path.Combine(box.Temp, "MathUninst.txt")));
        }
    }
}
