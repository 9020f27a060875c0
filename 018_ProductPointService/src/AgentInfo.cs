using System;

namespace ProductPointService
{
    /// <summary>
    /// What a PDM server's setup manifest tells about its agent.
    /// </summary>
    public class AgentInfo
    {
        /// <summary>
        /// Every value except IsRunning is fixed at construction.
        /// </summary>
        public AgentInfo(string serverUrl, string downloadUrl, string version, int interfaceVersion, string buildLabel, Guid sessionGuid, int parentPID)
        {
            ServerUrl = serverUrl;
            DownloadUrl = downloadUrl;
            InterfaceVersion = interfaceVersion;
            BuildLabel = buildLabel;
            ParentPID = parentPID;
        }

        public string ServerUrl { get; private set; }
        public string DownloadUrl { get; private set; }
        public int InterfaceVersion { get; private set; }
        public string BuildLabel { get; private set; }
        public int ParentPID { get; private set; }
        /// <summary>
        /// The only property that can change after construction.
        /// </summary>
        public bool IsRunning { get; set; }
    }
}
