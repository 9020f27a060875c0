using System;
using System.IO;
using Xunit;

// The Client Manager starts, answers its web service, reads a server's manifest, offers
// its update and its plug-ins.
public class ClientManagerTests
{
    const string PortKey = @"Software\ExampleVendor\SharePoint Products\Windchill ProductPoint Client Manager";
    const string MsiKey = @"Software\Wow6432Node\VALBEZA\Windchill ProductPoint Client Manager";

    [Fact]
    public void StartsAnswersAndShutsDownWithItsPortInTheRegistry()
    {
        using (var run = new ClientManagerRun())
        {
            var process = run.StartClientManager();
            // The port is written to the registry while the Client Manager runs and removed when
            // it shuts down.
            Assert.Equal(run.Port.ToString(), run.Box.GetValue(false, PortKey, "Port"));

            Assert.Contains("OK", run.Get("OnStartComplete"));
            Assert.Contains("OK", run.Get("Shutdown"));

            Assert.True(process.WaitForExit(30000));
            Assert.Null(run.Box.GetValue(false, PortKey, "Port"));
        }
    }

    [Fact]
    public void BadArgumentPrintsUsageAndExits1()
    {
        using (var run = new ClientManagerRun())
        {
            var process = run.Start("ProductPointService.exe", "/nosuch:1");
            Assert.True(process.WaitForExit(30000));
            // Only the wait without a timeout also waits for the redirected output to be read, so
            // Output is complete here.
            process.WaitForExit();
            Assert.Equal(1, process.ExitCode);
            Assert.Contains("Usage:", run.Output.ToString());
            // A bad argument exits before the port is written.
            Assert.False(run.Box.KeyExists(false, PortKey));
        }
    }

    [Fact]
    public void CheckRequestsReadTheServersManifest()
    {
        using (var run = new ClientManagerRun())
        {
            run.StartServer("PPSReleaseVersion=3.0.0.0", "PPSBuildLabel=B100", "PPSDownload=Downloads/Agent.msi");
            run.StartClientManager();

            var check = run.Get("Service/Check?ServerUrl=" + run.ServerUrl + "&PID=0");
            Assert.Contains("<IsSuccess>true</IsSuccess>", check);
            Assert.Contains("<ServiceVersion>B100</ServiceVersion>", check);

            var root = run.Get("?Check=" + run.ServerUrl);
            // The root ?Check request answers with the server's URL, type, version and its
            // Products home page.
            Assert.Matches(@"^Url:http://[^/]+:" + run.ServerPort + @"/\r?\nType:Nimbus\r?\nVersion:1.0.0.0\r?\nHomePage:http://[^/]+:" + run.ServerPort + @"/Products", root);
        }
    }

    [Fact]
    public void RequestWithoutServerUrlGetsTheMissingParameterError()
    {
        using (var run = new ClientManagerRun())
        {
            run.StartClientManager();
            // A missing ServerUrl and one that is not a URL give different errors.
            Assert.Contains("<ErrorCode>Missing_Param_URL</ErrorCode>", run.Get("Service/Check?PID=0"));
            Assert.Contains("<ErrorCode>Invalid_URL_Parameter</ErrorCode>", run.Get("Service/Check?ServerUrl=nourl&PID=0"));
        }
    }

    // The update entry starts the real updater from the temp folder, where the System.Management
    // replacement is found through MONO_PATH, as the README starts the Client Manager. Under Mono
    // the updater stops at its parent check and says so in its log.
    [Fact]
    public void NewerClientManagerOnTheServerOffersTheUpdateWhichStartsTheUpdater()
    {
        using (var run = new ClientManagerRun())
        {
            // The installed Client Manager, 1.0.0, is older than the 2.0.0 the server offers, so
            // an update is offered.
            run.Box.SetValues(true, MsiKey, ("ProductVersion", "1.0.0"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProductPointServiceUpdater.exe"), Path.Combine(run.Box.Work, "ProductPointServiceUpdater.exe"));
            run.Box.Env["MONO_PATH"] = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/Management/bin/Debug"));
            run.StartServer("PPSReleaseVersion=3.0.0.0", "PPSBuildLabel=B100", "PPSDownload=Downloads/Agent.msi", "PPSCMgrVersion=2.0.0", "PPSCMgrDownload=Downloads/ClientManager.msi");
            // Child chooses the Update menu entry once it appears.
            run.Start("ClientManager.Tests.exe", run.Port.ToString(), "Update");
            ClientManagerRun.WaitFor(() => run.Get("Ping").Contains("true"));

            // This request makes the Client Manager read the server's manifest.
            run.Get("Service/Start?Name=App&ServerUrl=" + run.ServerUrl + "&PID=0");

            // Child prints "forms: " only after it has clicked the entry.
            ClientManagerRun.WaitFor(() => run.Output.ToString().Contains("forms: "));
            const string log = "windchillProductPoint-bootstrap-updater-*.log";
            // The updater writes its log to the temp folder under a name matched by this pattern;
            // waits up to 30 s.
            ClientManagerRun.WaitFor(() => run.Box.TempText(log).Contains("exiting!"), 30);
            Assert.Contains("Updater not initiated by Client Manager... exiting!", run.Box.TempText(log));
        }
    }

    // In dev mode the plug-ins are the ones the plugins option names, however many; none of these
    // exists, so the Client Manager starts without them and answers.
    [Fact]
    public void DevModeStartsWithFourPluginsNamed()
    {
        using (var run = new ClientManagerRun())
        {
            run.Box.Env["dev.env"] = "true";
            run.Box.Env["plugins"] = "A,B,C,D";
            // Passing means only that the Client Manager answers Ping within 60 s.
            run.StartClientManager();
        }
    }

    [Fact]
    public void TrayMenuRunsThePluginAndNotificationShowsABalloon()
    {
        using (var run = new ClientManagerRun())
        {
            run.Start("ClientManager.Tests.exe", run.Port.ToString(), "Example Plugin");
            // The line ends with "|Example Plugin" once the plug-in's window is open; "\n" is the
            // Linux line end from AppendLine.
            ClientManagerRun.WaitFor(() => run.Output.ToString().Contains("|Example Plugin\n"));
            // Menu order: Exit, a separator, the plug-in, a separator.
            Assert.Contains("menu: Exit|-|Example Plugin|-", run.Output.ToString());
            Assert.Contains("icon: True", run.Output.ToString());

            // The balloon's window is titled with the body, "%20" decoded to a space.
            Assert.Contains("true", run.Get("Notification/Info/?Icon=Info&Body=Model%20saved&ReportPath="));
            ClientManagerRun.WaitFor(() => run.Output.ToString().Contains("|Model saved"));
        }
    }
}
