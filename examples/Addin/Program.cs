// The host's part of the add-in (015): connect to the application service for a server, look an
// item up, open it for reading, lock it, open it for writing in a write transaction, commit,
// unlock and disconnect. Start the stand-in first (stubs/AppService) with a folder as its store:
//
//   mono AddinExample.exe [server URL] [pipe address] [item path]
//   defaults: obvitec://localhost/  net.pipe://localhost/AppService  /example.xmcd
using System;
using System.IO;
using MathCadOBVITECClientLib;
using zenmeren;

namespace AddinExample
{
    static class Program
    {
        static string s_step;

        static int Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "obvitec://localhost/";
            string address = args.Length > 1 ? args[1] : "net.pipe://localhost/AppService";
            string path = args.Length > 2 ? args[2] : "/example.xmcd";
            try
            {
                using (var communicator = new CAgentCommunicator())
                {
                    Step("connect to " + url + " through " + address);
                    if (!communicator.Connect(url, address))
                        return 1;

                    Step("get item info");
                    CMathCADItem item = communicator.GetItemInfo(path);
                    Console.WriteLine(item != null ? item.Info.ToString() : "no item at " + path);

                    Step("open for read");
                    Console.WriteLine(communicator.OpenForRead(path, MCContentType.isPrimaryContent));

                    Step("lock");
                    Console.WriteLine(communicator.ProcessStatus(communicator.Lock(path)));

                    Step("open for write");
                    communicator.OpenTransaction(true);
                    string destPath = communicator.OpenForWrite(path, MCContentType.isPrimaryContent);
                    Console.WriteLine(destPath);
                    if (destPath != null)
                        File.AppendAllText(destPath, "saved by the example " + DateTime.Now + Environment.NewLine);

                    Step("commit");
                    Console.WriteLine(communicator.CommitTransaction());

                    Step("unlock");
                    Console.WriteLine(communicator.Unlock(path));

                    Step("disconnect");
                    communicator.Disconnect();
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("stopped at '" + s_step + "': " + ex.GetType().Name + ": " + ex.Message);
                return 1;
            }
        }

        static void Step(string step)
        {
            s_step = step;
            Console.WriteLine("- " + step);
        }
    }
}
