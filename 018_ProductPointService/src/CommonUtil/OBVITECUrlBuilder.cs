namespace CommonUtil
{
    /// <summary>
    /// Builds the addresses of the Client Manager's web service and of the agents it starts. Port is
    /// the Client Manager's HTTP port, set once at start.
    /// </summary>
    public static class OBVITECUrlBuilder
    {
        public static int Port { get; set; }

        /// <summary>
        /// The address the updater calls as well, e.g. http://127.0.0.1:8989/WindchillProductPointClientServices/.
        /// </summary>
        public static string GetBaseHttpServiceUrl()
        {
            return string.Format("http://127.0.0.1:{0}/WindchillProductPointClientServices/", Port);
        }

        /// <summary>
        /// The admin address of the agent for one PDM server; it is also the agent's id and the
        /// name of the event the agent signals. Scheme, host and port of the server become one
        /// path segment, so http://pdm:80/ and http://pdm:80 give the same address.
        /// </summary>
        public static string GetAdminServiceUrl(string serverUrl)
        {
            string server = serverUrl.TrimEnd('/').Replace("://", "_").Replace(':', '_').Replace('/', '_');
            return string.Format("net.pipe://localhost/WindchillProductPointAgent/{0}/{1}/Admin", Port, server);
        }

        /// <summary>
        /// The admin address of an agent of the 1.0 interface, which is named by its build label.
        /// </summary>
        public static string GetAdminServiceUrlDep(string buildLabel)
        {
            return string.Format("net.pipe://localhost/WindchillProductPointAgent/{0}/Admin", buildLabel);
        }

        /// <summary>
        /// The address at which the agent of a build label serves an interface version, below the
        /// Client Manager's base address.
        /// </summary>
        public static string GetAppServiceUrl(string buildLabel, int interfaceVersion)
        {
            return string.Format("{0}{1}/{2}/", GetBaseHttpServiceUrl(), buildLabel, interfaceVersion);
        }
    }
}
