using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

// The Client Manager and the PDM server stand-in run under Mono in one sandbox, each on a free
// loopback port. Dispose kills every process that has the sandbox's HOME, the programs they
// started included.
public sealed class ClientManagerRun : IDisposable
{
    public readonly MonoSandbox Box = new MonoSandbox();
    public readonly int Port = MonoSandbox.FreePort();
    public readonly int ServerPort = MonoSandbox.FreePort();
    public readonly StringBuilder Output = new StringBuilder();
    readonly List<Process> _processes = new List<Process>();

    public string BaseUrl => "http://127.0.0.1:" + Port + "/WindchillProductPointClientServices/";
    public string ServerUrl => "http://127.0.0.1:" + ServerPort + "/";

    public Process Start(string exe, params string[] args)
    {
        var psi = Box.MonoStartInfo(exe, args);
        psi.RedirectStandardOutput = true;
        psi.RedirectStandardError = true;
        var process = Process.Start(psi);
        // Both streams of every process write into the one shared Output from reader threads,
        // hence the lock.
        process.OutputDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
        process.ErrorDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
        // The handlers are attached before reading starts, so no line goes unseen.
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        _processes.Add(process);
        return process;
    }

    public Process StartClientManager()
    {
        var process = Start("ProductPointService.exe", "/port:" + Port);
        // Ready once Ping answers success; WaitFor gives up after 60 s.
        WaitFor(() => Get("Ping").Contains("<IsSuccess>true"));
        return process;
    }

    public void StartServer(params string[] values)
    {
        Start("PdmServer.exe", new[] { "port=" + ServerPort, "root=" + Box.Dir("server") }.Concat(values).ToArray());
        WaitFor(() => Get(ServerUrl + "Downloads/ProductPointServiceSetup.xml").Contains("PPS"));
    }

    public string Get(string url)
    {
        using (var client = new WebClient())
        {
            // Relative URLs go to the Client Manager's service; URLs starting with "http" are used
            // as given.
            try { return client.DownloadString(url.StartsWith("http") ? url : BaseUrl + url); }
            catch (WebException ex)
            {
                // Error statuses still carry the service's answer, so their body is returned. With
                // no response at all, as when a connection is refused, the answer is "".
                if (ex.Response == null) return "";
                using (var reader = new StreamReader(ex.Response.GetResponseStream())) return reader.ReadToEnd();
            }
        }
    }

    public static void WaitFor(Func<bool> done, int seconds = 60)
    {
        // The condition is checked before each 200 ms sleep; TimeoutException after the given
        // seconds.
        for (var end = DateTime.Now.AddSeconds(seconds); !done(); Thread.Sleep(200))
        {
            if (DateTime.Now > end) throw new TimeoutException();
        }
    }

    // The processes of this sandbox (the sandbox's HOME) whose command line holds the text.
    public int[] Pids(string text)
    {
        var pids = new List<int>();
        foreach (var dir in Directory.GetDirectories("/proc"))
        {
            int pid;
            try
            {
                // Reads Linux /proc. environ is NUL-separated, so the trailing "\0" keeps a longer
                // HOME with the same prefix from matching. Processes that end or can't be read
                // meanwhile are skipped.
                if (int.TryParse(Path.GetFileName(dir), out pid) && pid != Process.GetCurrentProcess().Id
                    && File.ReadAllText(Path.Combine(dir, "environ")).Contains("HOME=" + Box.Home + "\0")
                    && File.ReadAllText(Path.Combine(dir, "cmdline")).Contains(text))
                    pids.Add(pid);
            }
            catch (Exception) { }
        }
        return pids.ToArray();
    }

    public void Kill(string text)
    {
        foreach (var pid in Pids(text))
        {
            // The process may already have ended.
            try { Process.GetProcessById(pid).Kill(); } catch (Exception) { }
        }
    }

    public void Dispose()
    {
        // The empty text matches every process with the sandbox's HOME, including ones the
        // programs started, such as the agent.
        Kill("");
        foreach (var process in _processes) process.WaitForExit(10000);
        Box.Dispose();
    }
}
