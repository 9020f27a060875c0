using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;

// A run of a built program under Mono with a registry, temp, app-data and working folder of its own.
public sealed class MonoSandbox : IDisposable
{
    /// <summary>
    /// The GUID keeps sandboxes apart. Each folder property below creates its folder the first time
    /// it is read.
    /// </summary>
    public readonly string Root = Path.Combine(Path.GetTempPath(), "sandbox-" + Guid.NewGuid().ToString("N"));
    public string Home => Dir("home");
    public string Machine => Dir("machine");
    public string Temp => Dir("temp");
    public string AppData => Dir("appdata");
    public string Work => Dir("work");
    public readonly Dictionary<string, string> Env = new Dictionary<string, string>();

    public string Dir(string name)
    {
        var path = Path.Combine(Root, name);
        Directory.CreateDirectory(path);
        return path;
    }

    /// <summary>
    /// Machine keys go under Machine/LocalMachine and user keys under
    /// HOME/.mono/registry/CurrentUser. The key is lower-cased and its backslashes become slashes,
    /// so Software\Foo maps to software/foo.
    /// </summary>
    string KeyDir(bool machine, string key) =>
        Path.Combine(machine ? Path.Combine(Machine, "LocalMachine") : Path.Combine(Home, ".mono", "registry", "CurrentUser"),
                     key.ToLowerInvariant().Replace('\\', '/'));

    public void SetValues(bool machine, string key, params (string Name, string Value)[] values)
    {
        var dir = KeyDir(machine, key);
        Directory.CreateDirectory(dir);
        // This rewrites the whole values.xml, so values of the key that are not passed again are
        // dropped. Every value is written with type string.
        new XElement("values", values.Select(v => new XElement("value", new XAttribute("name", v.Name), new XAttribute("type", "string"), v.Value)))
            .Save(Path.Combine(dir, "values.xml"));
    }

    public bool KeyExists(bool machine, string key) => Directory.Exists(KeyDir(machine, key));

    public string GetValue(bool machine, string key, string name)
    {
        var file = Path.Combine(KeyDir(machine, key), "values.xml");
        // Null both when the key has no values file and when the file has no value of that name.
        if (!File.Exists(file)) return null;
        return XElement.Load(file).Elements("value").Where(e => (string)e.Attribute("name") == name).Select(e => e.Value).FirstOrDefault();
    }

    // The text of the files in the temp folder that match the pattern, such as a program's logs.
    public string TempText(string pattern) =>
        string.Concat(Directory.GetFiles(Temp, pattern).Select(File.ReadAllText));

    /// <summary>
    /// The port is released before it is returned, so another process may take it before the caller
    /// binds it.
    /// </summary>
    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    // The folders of this sandbox as the program's environment, then the test's own variables.
    public void SetEnvironment(ProcessStartInfo psi)
    {
        psi.EnvironmentVariables["HOME"] = Home;
        psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Machine;
        psi.EnvironmentVariables["MONO_IOMAP"] = "all";
        psi.EnvironmentVariables["Temp"] = Temp;
        psi.EnvironmentVariables["TEMP"] = Temp;
        psi.EnvironmentVariables["TMPDIR"] = Temp;
        psi.EnvironmentVariables["APPDATA"] = AppData;
        // This debug variable is never inherited from the test run's own environment.
        psi.EnvironmentVariables.Remove("MATHCAD_DEBUG");
        // The test's own variables come last, so they override any sandbox folder above.
        foreach (var e in Env) psi.EnvironmentVariables[e.Key] = e.Value;
    }

    public ProcessStartInfo MonoStartInfo(string exe, params string[] args)
    {
        // The program is resolved against the test assembly's folder, not the working folder.
        var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
        {
            UseShellExecute = false,
            WorkingDirectory = Work,
        };
        SetEnvironment(psi);
        return psi;
    }

    public int Run(string exe, params string[] args)
    {
        using (var p = Process.Start(MonoStartInfo(exe, args)))
        {
            // After 60 seconds the process is killed and a TimeoutException naming the program is
            // thrown.
            if (!p.WaitForExit(60000)) { p.Kill(); throw new TimeoutException(exe); }
            return p.ExitCode;
        }
    }

    public void Dispose()
    {
        // Only IOException is swallowed, so a file still held open does not fail the test; other
        // errors propagate.
        try { Directory.Delete(Root, true); } catch (IOException) { }
    }
}
