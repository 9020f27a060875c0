// Stand-in for the agent's setup (an .msi on the PDM server), which is outside this project. The
// PDM server stand-in hands out this program; the Client Manager (018) saves it as <guid>.msi and
// runs it as "<file> /qb TARGETDIR=<folder>". It writes the agent stand-in (stubs/Agent), which it
// carries inside, into that folder.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Installer
{
    static class Program
    {
        static int Main(string[] args)
        {
            var target = args.Where(a => a.StartsWith("TARGETDIR=", StringComparison.OrdinalIgnoreCase)).Select(a => a.Substring("TARGETDIR=".Length).Trim('"')).FirstOrDefault();
            if (string.IsNullOrEmpty(target))
            {
                Console.Error.WriteLine("Usage: setup /qb TARGETDIR=<folder>");
                return 1;
            }
            Directory.CreateDirectory(target);
            var assembly = Assembly.GetExecutingAssembly();
            foreach (var name in assembly.GetManifestResourceNames())
            {
                using (var resource = assembly.GetManifestResourceStream(name))
                using (var file = File.Create(Path.Combine(target, name)))
                {
                    resource.CopyTo(file);
                }
            }
            Console.WriteLine("setup: agent installed in {0}", target);
            return 0;
        }
    }
}
