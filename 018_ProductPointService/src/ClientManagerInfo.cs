using System;

namespace ProductPointService
{
    /// <summary>
    /// The Client Manager version a PDM server offers, and where its setup is.
    /// </summary>
    public class ClientManagerInfo
    {
        public ClientManagerInfo(Version clientManagerVersion, string downloadUrl)
        {
            ClientManagerVersion = clientManagerVersion;
            DownloadUrl = downloadUrl;
        }

        public Version ClientManagerVersion { get; private set; }
        public string DownloadUrl { get; private set; }
    }
}
