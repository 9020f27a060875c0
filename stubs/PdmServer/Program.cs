// Stand-in for the PDM server, which is outside this project. It answers only what the Client
// Manager (018) asks of a server: the setup manifest at /Downloads/ProductPointServiceSetup.xml,
// and the files below its root folder that the manifest names (agent setup, Client Manager setup).
//
//   mono PdmServer.exe port=9000 root=DIR PPSReleaseVersion=3.0.0.0 PPSBuildLabel=B100 ...
//   mono PdmServer.exe @values.txt        (one name=value a line)
//
// Every PPS* value becomes an element of the manifest; port (default 9000) and root (default the
// folder of this program) set the server. It listens on 127.0.0.1 until it is killed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace PdmServer
{
    static class Program
    {
        const string ManifestPath = "/Downloads/ProductPointServiceSetup.xml";

        static void Main(string[] args)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "port", "9000" },
                { "root", AppDomain.CurrentDomain.BaseDirectory },
            };
            foreach (var arg in args)
            {
                var lines = arg.StartsWith("@") ? File.ReadAllLines(arg.Substring(1)) : new[] { arg };
                foreach (var line in lines.Where(l => l.Contains("=")))
                {
                    var i = line.IndexOf('=');
                    values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }

            var manifest = new XElement("ProductPointServiceSetup",
                values.Where(v => v.Key.StartsWith("PPS", StringComparison.OrdinalIgnoreCase))
                      .Select(v => new XElement(v.Key, v.Value))).ToString();
            var root = Path.GetFullPath(values["root"]);

            var listener = new HttpListener();
            // The Client Manager asks for the host name that 127.0.0.1 resolves to.
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", values["port"]));
            listener.Prefixes.Add(string.Format("http://localhost:{0}/", values["port"]));
            listener.Start();
            Console.WriteLine("PDM server stand-in on {0}", listener.Prefixes.First());

            while (true)
            {
                var context = listener.GetContext();
                // The Client Manager joins the server address and a manifest path with "/", so
                // repeated slashes are taken as one.
                var path = "/" + string.Join("/", context.Request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
                var file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(path.TrimStart('/'))));
                byte[] body = null;
                if (path.Equals(ManifestPath, StringComparison.OrdinalIgnoreCase))
                {
                    body = Encoding.UTF8.GetBytes(manifest);
                    context.Response.ContentType = "text/xml";
                }
                else if (file.StartsWith(root) && File.Exists(file))
                {
                    body = File.ReadAllBytes(file);
                    context.Response.ContentType = "application/octet-stream";
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                Console.WriteLine("{0} {1} {2}", context.Request.HttpMethod, path, context.Response.StatusCode);
                if (body != null)
                {
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                context.Response.Close();
            }
        }
    }
}
