// Stand-in for the licence server that the licence wizard (016 ZenmeRen) sends its request to.
// It issues no licence: every request, whatever its path and query, is answered with a refusal in
// the server's error form, "(CD prostudent (ErrorMsg "...")". Each request is printed and kept.
//   mono LicenseServer.exe [prefix]    (default http://127.0.0.1:8417/)
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

namespace LicenseServer
{
    public class LicenseServer
    {
        public const string Refusal = "This licence server issues no licences; the request is refused.";

        private readonly HttpListener _listener = new HttpListener();

        /// <summary>The address (path and query) of each request received, oldest first.</summary>
        public List<string> Requests { get; } = new List<string>();

        public LicenseServer(string prefix)
        {
            _listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            _listener.Start();
            _listener.BeginGetContext(OnContext, null);
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(ar);
            }
            catch (Exception)
            {
                return; // stopped
            }
            _listener.BeginGetContext(OnContext, null);
            string address = context.Request.Url.PathAndQuery;
            lock (Requests)
                Requests.Add(address);
            Console.WriteLine(address);
            byte[] body = Encoding.UTF8.GetBytes("(CD prostudent (ErrorMsg \"" + Refusal + "\"))\n");
            context.Response.ContentType = "text/plain";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static void Main(string[] args)
        {
            LicenseServer server = new LicenseServer(args.Length > 0 ? args[0] : "http://127.0.0.1:8417/");
            server.Start();
            Console.WriteLine("Licence server stand-in listening; Ctrl+C stops it.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
