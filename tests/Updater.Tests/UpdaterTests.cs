using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

public class UpdaterTests
{
    /// <summary>
    /// The updater reads its installation info from this key; each test writes it in the sandbox.
    /// </summary>
    const string ClientManagerKey = @"Software\Wow6432Node\VALBEZA\Windchill ProductPoint Client Manager";

    // The Client Manager runs from InstallPath on a free port and the updater's host runs as its child,
    // as the update entry starts the updater: bash starts the host once the port answers, then becomes
    // the Client Manager (exec). Under Mono the update ends when the Client Manager has gone: Mono's
    // Process.WaitForExit returns at once for a process that is not the caller's child.
    [Fact]
    public void UpdateShutsDownTheClientManagerThenStopsWhereMonoCannotWaitForIt()
    {
        using (var box = new MonoSandbox())
        {
            var install = box.Dir("install");
            // Only the assemblies and the two executables are copied, because the Client Manager
            // runs from InstallPath.
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.*")
                                          .Where(f => f.EndsWith(".dll") || f.EndsWith("Service.exe") || f.EndsWith("Updater.exe")))
                File.Copy(file, Path.Combine(install, Path.GetFileName(file)));
            box.SetValues(true, ClientManagerKey, ("InstallPath", install), ("ProductCode", "{0D1B0C2E-0000-4000-8000-000000000001}"), ("ProductVersion", "1.0.0"));
            var port = MonoSandbox.FreePort();
            var host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Updater.Tests.exe");
            // The background loop tries the port up to 300 times, 0.2 s apart (about 60 s). Once
            // /dev/tcp connects, it execs the host. The foreground bash then execs the Client
            // Manager under the same process id, so the host ends up as the Client Manager's
            // child.
            var psi = new ProcessStartInfo("bash", "-c '(for i in $(seq 300); do (exec 3<>/dev/tcp/127.0.0.1/" + port + ") 2>/dev/null && " +
                "exec mono \"" + host + "\" ProductPointService http://127.0.0.1:1/Downloads/ClientManager.msi " + port + "; sleep 0.2; done) & " +
                "exec mono ProductPointService.exe /port:" + port + "'") { UseShellExecute = false, WorkingDirectory = install };
            box.SetEnvironment(psi);
            using (var clientManager = Process.Start(psi))
            {
                // The wait is 90 s. On timeout the process is killed so it does not outlive the
                // test.
                var exited = clientManager.WaitForExit(90000);
                if (!exited) clientManager.Kill();
                Assert.True(exited, "the Client Manager did not shut down");
            }
            // The host finishes only after the Client Manager has gone, so the log is polled for
            // up to 30 s for its final "exiting!" line.
            for (var end = DateTime.Now.AddSeconds(30); !box.TempText("updater-host.log").Contains("exiting!") && DateTime.Now < end; Thread.Sleep(200)) { }
            var log = box.TempText("updater-host.log");
            Assert.Contains("Trying to close Client Manager", log);
            Assert.DoesNotContain("Exception while closing client manager", log);
            // Under Mono the wait for the Client Manager returns at once, so the updater logs a
            // timeout instead of an exception.
            Assert.Contains("Timed out while closing client manager!", log);
            Assert.Contains("Could not close Client Manager... exiting!", log);
        }
    }

    [Fact]
    public void StartedByAnotherProgramExitsWithItsLogLine()
    {
        using (var box = new MonoSandbox())
        {
            box.SetValues(true, ClientManagerKey, ("InstallPath", box.Dir("install")), ("ProductCode", "{0D1B0C2E-0000-4000-8000-000000000001}"));
            // Started directly rather than by the Client Manager, the updater must stop at the
            // parent check, before reading installation info.
            box.Run("ProductPointServiceUpdater.exe", "ProductPointService", "http://127.0.0.1:1/setup.msi", "1");
            // The bootstrap log name has a variable part, hence the wildcard.
            var log = box.TempText("windchillProductPoint-bootstrap-updater-*.log");
            Assert.Contains("Updater not initiated by Client Manager... exiting!", log);
            Assert.DoesNotContain("Trying get installation info", log);
        }
    }

    [Theory]
    [InlineData(false, "Unable to find registry key!")]
    [InlineData(true, "One of the registry keys is empty!")]
    public void MissingOrEmptyRegistryValueEndsWithItsLogLine(bool keyExists, string line)
    {
        using (var box = new MonoSandbox())
        {
            // With keyExists false nothing is written, so the key is absent. With true, the key
            // exists but ProductCode is empty.
            if (keyExists) box.SetValues(true, ClientManagerKey, ("InstallPath", box.Dir("install")), ("ProductCode", ""));
            // The host skips the parent check, so the registry read is reached.
            box.Run("Updater.Tests.exe", "ProductPointService", "http://127.0.0.1:1/setup.msi", "1");
            var log = box.TempText("updater-host.log");
            // The "\n" makes the line match exactly rather than as a prefix of a longer line.
            Assert.Contains(line + "\n", log);
            Assert.Contains("Could not get intallation info... exiting!", log);
            Assert.DoesNotContain("Trying to close Client Manager", log);
        }
    }
}
