using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// The Client Manager installs and starts the agent of a server. Under Mono each job runs
// up to the admin proxy, whose named pipe does not connect, so the requests end with
// UnableToStartAdminService (see README).
public class AgentTests
{
    /// <summary>
    /// The path, relative to the server's root, that the manifest gives as the agent's download;
    /// the test serves the setup program under this name.
    /// </summary>
    const string Setup = "Downloads/ProductPointServiceAgent.msi";

    static ClientManagerRun StartWithServer()
    {
        var run = new ClientManagerRun();
        Directory.CreateDirectory(Path.Combine(run.Box.Dir("server"), "Downloads"));
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProductPointServiceAgentSetup.exe"), Path.Combine(run.Box.Dir("server"), Setup));
        // The build label names the agent's install folder and appears as /av on its command line.
        run.StartServer("PPSReleaseVersion=3.0.0.0", "PPSBuildLabel=B100", "PPSDownload=" + Setup);
        run.StartClientManager();
        return run;
    }

    /// <summary>
    /// The agent is installed per user under HOME, in a folder named after the server's build
    /// label.
    /// </summary>
    static string AgentFolder(ClientManagerRun run) => Path.Combine(run.Box.Home, ".config", "VALBEZA", "ProductPointServiceAgent", "B100");

    /// <summary>
    /// Counts matches in the joined output of every process of the run, the server's request log
    /// included.
    /// </summary>
    static int Count(ClientManagerRun run, string pattern) => Regex.Matches(run.Output.ToString(), pattern).Count;

    [Fact]
    public void StartInstallsTheAbsentAgentAndStartsIt()
    {
        using (var run = StartWithServer())
        {
            var result = run.Get("Service/Start?Name=App&ServerUrl=" + run.ServerUrl + "&PID=0");

            Assert.True(File.Exists(Path.Combine(AgentFolder(run), "ProductPointServiceAgent.exe")));
            // The agent's /id pipe address holds the Client Manager's port and the server as
            // http_<host>_<port>, and /port repeats the Client Manager's port.
            Assert.Matches(@"agent: /av:B100 /id:net.pipe://localhost/WindchillProductPointAgent/" + run.Port + @"/http_[^/]+_" + run.ServerPort + @"/Admin /port:" + run.Port + @" /server:http://[^/]+:" + run.ServerPort + "/", run.Output.ToString());
            Assert.Contains("agent: admin service at net.pipe://", run.Output.ToString());
            // Exactly one agent runs in this sandbox.
            Assert.Single(run.Pids("ProductPointServiceAgent.exe"));
            Assert.Contains("<ErrorCode>UnableToStartAdminService</ErrorCode>", result);
        }
    }

    [Fact]
    public void ExitedAgentIsNoticedAndStartedAgainWithoutReinstall()
    {
        using (var run = StartWithServer())
        {
            var start = "Service/Start?Name=App&ServerUrl=" + run.ServerUrl + "&PID=0";
            run.Get(start);
            // The agent ends without the Client Manager asking it to.
            run.Kill("ProductPointServiceAgent.exe");

            // Without OnAgentExited the second start first waits 30 s for the old agent to end.
            var watch = Stopwatch.StartNew();
            run.Get(start);
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), watch.Elapsed.ToString());
            // The agent is started twice, but its setup is downloaded from the server only once,
            // so the installed agent is reused.
            Assert.Equal(2, Count(run, "agent: /av:B100"));
            Assert.Single(run.Pids("ProductPointServiceAgent.exe"));
            Assert.Equal(1, Count(run, "GET /" + Setup + " 200"));
        }
    }

    [Fact]
    public void RootRequestWithVersionStartsTheAgentOfThatInterface()
    {
        using (var run = StartWithServer())
        {
            // Version=3 asks for interface version 3, passed to the agent as /iv:3.
            var result = run.Get("?Check=" + run.ServerUrl + "&Authorize=" + run.ServerUrl + "&Version=3&PID=0");

            Assert.Contains("agent: /iv:3 /av:B100", run.Output.ToString());
            // The root request answers in "Key:Value" lines; ComID repeats the requested interface
            // version.
            Assert.Matches(@"^Error:UnableToStartAdminService\r?\nVersion:B100\r?\nComID:3\r?\n$", result);
        }
    }

    [Fact]
    public void OpenModelStartsTheAgentOrAnswersTheArgumentError()
    {
        using (var run = StartWithServer())
        {
            var open = "Service/App/OpenModel/?Name=Model.prt&ServerUrl=" + run.ServerUrl;
            // An unknown Config, or PIVIEW with a bad PivId, is rejected before any agent is
            // started.
            Assert.Equal("Invalid_OpenModel_Args", run.Get(open + "&Config=Bogus&PivId="));
            Assert.Equal("Invalid_OpenModel_Args", run.Get(open + "&Config=PIVIEW&PivId=x"));
            Assert.Equal(0, Count(run, "agent: "));

            // Latest with an empty PivId passes the checks and starts the agent with interface
            // version 3.
            Assert.Equal("UnableToStartAdminService", run.Get(open + "&Config=Latest&PivId="));
            Assert.Contains("agent: /iv:3 /av:B100", run.Output.ToString());
        }
    }

    [Fact]
    public void MessageAndUnreachableServerAnswerTheirErrors()
    {
        using (var run = StartWithServer())
        {
            Assert.Contains("UnableToStartAdminService", run.Get("Message?ServerUrl=" + run.ServerUrl + "&ModelName=Model.prt&Info=Changed&ChangeOwner=ann&ChangeOwnerEmail=ann@example.com&DateTime=2024-05-01T10:00:00&CntntSize=42"));
            // Nothing listens on port 1 of the loopback, so these requests fail before any agent
            // is started.
            Assert.Contains("<ErrorCode>UnableToConnectToServer</ErrorCode>", run.Get("Service/Start?Name=App&ServerUrl=http://127.0.0.1:1/&PID=0"));
            Assert.Equal("UnableToConnectToServer", run.Get("Service/App/OpenModel/?Name=Model.prt&ServerUrl=http://127.0.0.1:1/&Config=Latest&PivId="));
            Assert.Equal(0, Count(run, "agent: "));
        }
    }
}
