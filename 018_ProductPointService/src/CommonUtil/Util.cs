using System;
using System.IO;
using System.Net;

namespace CommonUtil
{
    public static class Util
    {
        /// <summary>
        /// A user option is an environment variable of the user or the process; null when unset.
        /// </summary>
        public static string ResolveUserOption(string name)
        {
            return Environment.GetEnvironmentVariable(name);
        }

        /// <summary>
        /// Downloads the setup manifest with the user's credentials. A server that does not answer
        /// throws a WebException.
        /// </summary>
        public static Stream GetManifestStream(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Credentials = CredentialCache.DefaultCredentials;
                return new MemoryStream(client.DownloadData(url));
            }
        }
    }
}
