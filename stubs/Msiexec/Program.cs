// Stands in for Windows Installer's msiexec.exe, for the command the updater (019) gives:
//   msiexec.exe /qb /x <ProductCode>
// It removes the product that the installer stand-in (stubs/Installer) recorded, as Windows Installer
// does, under the machine key SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\<ProductCode>:
// the files listed in its Files value, below InstallLocation, then the key itself.
// Exit codes are msiexec's: 0 done, 1605 unknown product, 1639 bad command line (on Linux the
// caller sees their low byte).
using System;
using System.IO;
using Microsoft.Win32;

namespace Msiexec
{
    static class Program
    {
        const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        static int Main(string[] args)
        {
            int x = Array.FindIndex(args, a => a.Equals("/x", StringComparison.OrdinalIgnoreCase));
            if (x < 0 || x + 1 >= args.Length)
            {
                Console.Error.WriteLine("Usage: msiexec /qb /x <ProductCode>");
                return 1639;
            }
            string productCode = args[x + 1].Trim('"');
            using (RegistryKey product = Registry.LocalMachine.OpenSubKey(UninstallKey + productCode))
            {
                if (product == null)
                {
                    Console.Error.WriteLine("msiexec: product {0} is not installed", productCode);
                    return 1605;
                }
                string location = (string)product.GetValue("InstallLocation");
                foreach (string file in (string[])product.GetValue("Files", new string[0]))
                {
                    File.Delete(Path.Combine(location, file));
                }
            }
            Registry.LocalMachine.DeleteSubKeyTree(UninstallKey + productCode);
            Console.WriteLine("msiexec: product {0} removed", productCode);
            return 0;
        }
    }
}
