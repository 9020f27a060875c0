/*
 * Starts, tracks and stops local agent processes, one per server admin URL, that host application
 * services for callers. A start request reads a setup manifest from the server and uses its major
 * version to pick a path: reuse a running agent, ask a running agent's admin service to start the
 * app, or install the matching build, launch its executable and wait for it. Admin proxies, agent
 * process ids and per-agent reset events sit in dictionaries keyed by the admin service URL and
 * guarded by _adminProxyLock, while _startLock serializes each status-check-and-start sequence.
 * When an agent process exits, its entries are removed and its reset event is set, so a later
 * launch for the same URL can proceed; a service-stop notification shuts down each agent that has
 * a cached proxy. The static constructor fixes the install folder and, in development mode, an
 * overriding build label before any instance is built.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Diagnostics;
using System.Xml.XPath;
using CommonUtil;
using InternalInterface;
using ProductPointService.Admin;
using ProductPointService.Event;
using log4net;

namespace ProductPointService
{
    /// <summary>
    /// Provides methods to manage Agent Service Lifecycle.
    /// </summary>
    sealed class ServiceManager
    {
        /// <summary>
        /// The interface version OpenModel passes to the obsolete StartService; in
        /// checkAndStart(int), the version must exceed this before the proxy is asked to start an
        /// interface.
        /// </summary>
        private const int zeroInterfaceVersion = 0;
        /// <summary>
        /// Used as the process name when searching for running agents, and with ".exe" appended as
        /// the executable inside each build folder; in development mode it also replaces the
        /// service folder name in the current path.
        /// </summary>
        private const string MAIN_EXEC = "ProductPointServiceAgent";
        private static readonly ILog _log = LogManager.GetLogger(typeof(ServiceManager));

        /// <summary>
        /// Read by OpenModel, which looks for an entry whose server URL contains the requested one;
        /// StopAllServices clears it.
        /// </summary>
        private readonly Dictionary<string /* url */, AgentInfo> _agenVerInfoDict = new Dictionary<string, AgentInfo>();
        /// <summary>
        /// Admin proxies keyed by agent id. In the current start paths that id is the admin service
        /// URL built from the server URL. An entry is dropped when its ping throws, when its agent
        /// exits, or when it is shut down.
        /// </summary>
        private readonly Dictionary<string, AdminServiceProxy> _agenIdProxyDict = new Dictionary<string, AdminServiceProxy>();
        /// <summary>
        /// Lets OnAgentExited map an exited process back to the agent id whose proxy and reset
        /// event must be cleaned up.
        /// </summary>
        private readonly Dictionary<int/* pid */, string> _processIdAgenIdDict = new Dictionary<int, string>();
        /// <summary>
        /// One event per agent id. registerAgentProcess resets it for each new process and
        /// OnAgentExited sets it, so a later launch for the same id waits up to 30 seconds for the
        /// previous registered process to exit.
        /// </summary>
        private readonly Dictionary<string, ManualResetEvent> _agenIdRunninEventDict = new Dictionary<string, ManualResetEvent>();
        /// <summary>
        /// Held across the whole status check and start, so two callers cannot both see NotRunning
        /// and launch the same agent twice.
        /// </summary>
        private readonly object _startLock = new object();
        /// <summary>
        /// Guards the three agent dictionaries. It stays held during pings, shutdowns and proxy
        /// creation, so those remote calls block every other thread that needs the dictionaries.
        /// </summary>
        private readonly object _adminProxyLock = new object();
        /// <summary>
        /// Auto-reset: each Set releases at most one waiting thread; with no waiter, the event
        /// stays signaled until the next wait consumes it.
        /// </summary>
        private readonly AutoResetEvent _startCompleteEvent = new AutoResetEvent(false);
        /// <summary>
        /// Sends the current user's default credentials when downloading installers.
        /// downloadAndInstall is reached from the start paths under _startLock, so one download
        /// runs at a time through this shared client.
        /// </summary>
        private readonly WebClient _webClient;
        /// <summary>
        /// True only when dev.env is non-empty and is either "true" or not a boolean at all. It
        /// turns off client-manager update checks and replaces the manifest build label.
        /// </summary>
        private static readonly bool _isDevEnv;
        /// <summary>
        /// Name of the development build folder, used as BuildLabel in place of the manifest value
        /// when _isDevEnv is set.
        /// </summary>
        private static readonly string _devBuildLabel;
        /// <summary>
        /// Parent folder holding one subfolder per build label, each expected to contain the agent
        /// executable.
        /// </summary>
        private static readonly string _agentInstallLocationFolder;

        /// <summary>
        /// Static, so handlers stay attached across ServiceManager instances until they are
        /// removed.
        /// </summary>
        public static event EventHandler<AgentNotificationEventArgs> AgentNotificationEvent;

        static ServiceManager()
        {
            // The option's text decides three cases: unset means the default location with dev
            // mode off, a boolean selects the mode directly, and any other text is treated as the
            // path of an agent executable.
            string devEnv = Util.ResolveUserOption("dev.env");
            _isDevEnv = !string.IsNullOrEmpty(devEnv);

            if (_isDevEnv)
            {
                // bool.TryParse ignores case. "false" lands in the default-location branch but
                // keeps _isDevEnv false, the same as no option.
                if (bool.TryParse(devEnv, out _isDevEnv))
                {
                    if (_isDevEnv)
                    {
                        // Example: a service running from D:\build\ProductPointService\Debug
                        // becomes D:\build\ProductPointServiceAgent\Debug, so the install folder
                        // is D:\build\ProductPointServiceAgent and the label is Debug. Replace
                        // rewrites every occurrence in the path, not only the last folder.
                        var localPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName).Replace("ProductPointService", MAIN_EXEC);
                        _agentInstallLocationFolder = Path.GetDirectoryName(localPath);
                        _devBuildLabel = Path.GetFileName(localPath);
                    }
                    else
                        _agentInstallLocationFolder =
                            string.Format("{0}{1}{2}{1}{3}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.DirectorySeparatorChar, "VALBEZA", MAIN_EXEC);
                }
                else
                {
                    // Reset to true because the failed TryParse set it to false.
                    _isDevEnv = true;
                    //It's probably a valid path w/ Agent executable-
                    var devPath = Path.GetDirectoryName(devEnv);
                    // Example: dev.env = D:\agents\B7\ProductPointServiceAgent.exe gives devPath
                    // D:\agents\B7, install folder D:\agents and build label B7.
                    _agentInstallLocationFolder = Path.GetDirectoryName(devPath);
                    _devBuildLabel = Path.GetFileName(devPath);
                }
            }
            else
                _agentInstallLocationFolder =
                    string.Format("{0}{1}{2}{1}{3}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.DirectorySeparatorChar, "VALBEZA", MAIN_EXEC);
        }

        public ServiceManager()
        {
            // The subscriptions keep this instance reachable for as long as the event manager
            // lives. The handlers run on whatever thread raises the events, and OnServiceStop
            // takes _adminProxyLock.
            EventManagerFactory.EventManager.ServiceStarted += new EventHandler<ServiceStartEventArgs>(OnServiceStart);
            _webClient = new WebClient();
            _webClient.Credentials = CredentialCache.DefaultCredentials;
            EventManagerFactory.EventManager.ServiceStoped += new EventHandler<ServiceStopEventArgs>(OnServiceStop);
        }

        #region Service Interface Methods
        /// <summary>
        /// Starts a Service on particular server Url.
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <returns></returns>
        public StartResult StartService(string name, string serverUrl, int pidStr, string executablePath, string commandLine)
        {
            _log.DebugFormat("Trying to start a Service {0} from the ServerUrl {1}", name, serverUrl);

            AgentInfo agentInfo = null;
            try
            {
                //Connect to Server and Obtain build, and download info-
                ClientManagerInfo cMgrInfo;
                // Failures in the manifest download, XML parsing, a missing required node, version
                // parsing or the update check all land in the catch and are reported as
                // UnableToConnectToServer.
                getAgentAndClientMgrInfo(serverUrl, pidStr, out agentInfo, out cMgrInfo);
                checkClientManagerUpdate(cMgrInfo);
            }
            catch (Exception ex)
            {
                _log.ErrorFormat("Unable to get Info from the Server {0}", serverUrl);
                _log.Error("Error: ", ex);
                return new StartResult(new ErrorInfo(ErrorType.UnableToConnectToServer.ToString(), ex.Message));
            }

            // agentInfo is set here, because getAgentAndClientMgrInfo either assigns both out
            // values or throws into the catch above.
            var interfaceVer = agentInfo.InterfaceVersion;

            // Example: manifest version 3.1 with an executable path, a command line and a non-zero
            // pid takes the StartAppService2 path. Version 3.1 with pid 0 drops to
            // SetupAgent(name, ...). Version 2.x always uses SetupAgent(name, ...). Version 1.x or
            // 0.x uses the obsolete interface-version path.
            if (interfaceVer > 2 && !string.IsNullOrEmpty(executablePath) && !string.IsNullOrEmpty(commandLine) && pidStr != 0)
            {
                _log.DebugFormat("Trying to start Agent w/Interface: {0}, for the application {1} w/Command Line {2} for processId {3}",
                              interfaceVer, executablePath, commandLine, pidStr);
                return SetupAgent2(name, agentInfo, executablePath, commandLine);
            }
            else if (interfaceVer > 1)
            {
                return SetupAgent(name, agentInfo); 
            }
            else
            {
                //Check to see if Older agent is running, else Start/Download and Start-
                var errorType = SetupAgent(interfaceVer, agentInfo);
                if (errorType == ErrorType.NoError)
                {
                    // The legacy path does not get a service URL back from the agent, so the URL
                    // is built from the build label and interface version.
                    return new StartResult(OBVITECUrlBuilder.GetAppServiceUrl(agentInfo.BuildLabel, agentInfo.InterfaceVersion), agentInfo.InterfaceVersion.ToString());
                }
                else
                    return new StartResult(new ErrorInfo(errorType.ToString(), "Error Starting the Service"));
            }
        }

        private StartResult SetupAgent(string name, AgentInfo agentInfo)
        {
            lock (_startLock)
            {
                _log.Debug("Start Locked Area Begin ...");
                ServiceInfo appInfo;
                StartResult startResult;
                // The status comes from finding an agent process in a folder ending with the build
                // label and asking its admin service whether the named app is running; appInfo is
                // filled from that query.
                switch (getRunningStatus(agentInfo.BuildLabel, agentInfo.ServerUrl, name, out appInfo))
                {
                    case RunningStatus.NotRunning:
                        _log.DebugFormat("Satus: {0}", RunningStatus.NotRunning);
                        startResult = checkAndStart(agentInfo, name);
                        break;
                    case RunningStatus.InterfaceNotRunning:
                        // The agent process was found alive, so the AgentInfo is marked running
                        // even though the app itself still has to be started.
                        agentInfo.IsRunning = true;
                        _log.DebugFormat("Satus: {0}", RunningStatus.InterfaceNotRunning);
                        var adminUrl = OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);
                        var proxy = getAdminServiceProxy(adminUrl);
                        // Asks the existing agent to host the named app for this server on the URL
                        // builder's port; appInfo carries the new service URL back.
                        var errorType = proxy.StartAppService(name, agentInfo.ServerUrl, OBVITECUrlBuilder.Port, out appInfo);
                        if (errorType == ErrorType.NoError)
                        {
                            startResult = new StartResult(appInfo.ServiceUrl, appInfo.ServiceVersion);
                        }
                        else
                            startResult = new StartResult(new ErrorInfo(errorType.ToString(), "Error Starting the Service"));
                        break;
                    default:
                        agentInfo.IsRunning = true;
                        _log.DebugFormat("Satus: {0}", RunningStatus.Running);
                        // appInfo holds the URL and version reported by IsAppServiceRunning during
                        // the status check.
                        startResult = new StartResult(appInfo.ServiceUrl, appInfo.ServiceVersion);
                        break;
                }
                return startResult;
            }
        }

        private StartResult SetupAgent2(string name, AgentInfo agentInfo, string executablePath, string commandLine)
        {
            lock (_startLock)
            {
                _log.Debug("Start Locked Area Begin ...");
                ServiceInfo info;
                StartResult startResult;
                // Only NotRunning launches a new agent. Every other status, including Running,
                // sends StartAppService2 to the existing agent with the caller's executable path
                // and command line.
                var rStatus = getRunningStatus(agentInfo.BuildLabel, agentInfo.ServerUrl, name, out info);
                if (rStatus == RunningStatus.NotRunning)
                {
                    _log.DebugFormat("Satus: {0}", RunningStatus.NotRunning);
                    startResult = checkAndStart2(agentInfo, name, executablePath, commandLine);
                }
                else
                {
                    agentInfo.IsRunning = true;
                    _log.DebugFormat("Satus: {0}", RunningStatus.InterfaceNotRunning);
                    var adminUrl = OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);
                    
                    var proxy = getAdminServiceProxy(adminUrl);
                    var parms = new AdminServiceParams();
                    parms[AdminServiceParamIndex.ServiceName] = name;
                    parms[AdminServiceParamIndex.ServerUrl] = agentInfo.ServerUrl;
                    // ParentPID is the pid the caller passed to StartService, carried through
                    // AgentInfo.
                    parms[AdminServiceParamIndex.ProcessId] = agentInfo.ParentPID;
                    parms[AdminServiceParamIndex.CommandLine] = commandLine;
                    parms[AdminServiceParamIndex.ExecutablePath] = executablePath;

                    var errorType = proxy.StartAppService2(parms, out info);
                    if (errorType == ErrorType.NoError)
                    {
                        startResult = new StartResult(info.ServiceUrl, info.ServiceVersion);  
                    }
                    else
                        startResult = new StartResult(new ErrorInfo(errorType.ToString(), "Error Starting the Service"));
                }
                
                return startResult;
            }
            
        }

        public string OpenModel(OpenModelInfo info)
        {
            // Looks for a recorded agent whose server URL contains the requested one as a
            // substring; the first hit in dictionary order is used, and that order is not defined.
            foreach (var it in _agenVerInfoDict)
            {
                if (it.Value.ServerUrl.Contains(info.ServerUrl))
                {
                    //use existing agent
                    info.ParentPID = _agenVerInfoDict[it.Key].ParentPID;
                    var proxy = getAdminServiceProxy(it.Key);
                    // A recorded agent whose proxy cannot be created or pinged is passed over, and
                    // the loop goes on to the next entry.
                    if (proxy != null)
                    {
                        var result = String.Empty;
                        // The result string is returned whatever error code comes back.
                        var ret = proxy.OpenModel(info, out result);
                        if (ret == ErrorType.NoError)
                        {
                            return result;
                        }
                        else
                            return result;
                    }

                }
            }

            //open a new agent instead
            AgentInfo agentInfo;
            var parentPID = 0;
            // Parent pid and interface version are both 0 here; the obsolete StartService replaces
            // the version with the manifest's major version.
            var error = StartService(info.ServerUrl, zeroInterfaceVersion, parentPID, out agentInfo);
            // agentInfo stays null only when the manifest could not be read. A start error with a
            // readable manifest still falls through to the proxy lookup below, which yields null
            // if no admin service answers.
            if (agentInfo == null)
                return error.ToString();
            var adminUrl = OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);
            // Keyed and connected by the same admin URL, so a proxy cached by the start path is
            // reused.
            var proxy2 = getAdminServiceProxy(adminUrl);
            if (proxy2 == null)
                return ErrorType.UnableToStartAdminService.ToString();
            var result2 = String.Empty;
            var ret2 = proxy2.OpenModel(info, out result2);
            if (ret2 == ErrorType.NoError)
            {
                return result2;
            }
            else
                return result2;
        }

        /// <summary>
        /// Stops All Currently running Agents.
        /// </summary>
        public void StopAllServices()
        {
            // Holds a replacement proxy when a cached one has faulted.
            AdminServiceProxy adminProxy = null;
            lock (_adminProxyLock)
            {
                // Clearing the pid map first means OnAgentExited finds no entry for agents shut
                // down here and does nothing, since this method clears the proxies itself.
                _processIdAgenIdDict.Clear();
                _log.Debug("Closing all existing Agents...");
                foreach (var value in _agenIdProxyDict)
                {
                    if (value.Value != null)
                    {
                        try
                        {
                            // ShutDown(0) asks the agent to stop, then Close ends the channel
                            // gracefully.
                            value.Value.ShutDown(0);
                            value.Value.Close();
                        }
                        catch (CommunicationException)
                        {
                            _log.Warn("Agent AdminProxy faulted! Creating new proxy to shutdown agent.");
                            // A faulted channel cannot be closed or reused, so it is aborted and a
                            // fresh proxy is opened to the same endpoint address.
                            value.Value.Abort();
                            // createAdminServiceProxy pings first; the shutdown is only sent when
                            // that ping succeeds, and otherwise the agent is left as is.
                            if (createAdminServiceProxy(value.Value.Endpoint.Address.ToString(), out adminProxy) == ErrorType.NoError)
                            {
                                adminProxy.ShutDown(0);
                                adminProxy.Close();
                            }
                        }
                    }
                }
                _agenIdProxyDict.Clear();
            }
            // Cleared outside the lock.
            _agenVerInfoDict.Clear();
        }


        /// <summary>
        /// Callback from the Agents, when they Start.
        /// </summary>
        public void OnServiceStart(object sender, ServiceStartEventArgs e)
        {
            // Releases one thread waiting on _startCompleteEvent, or leaves the event signaled for
            // the next waiter.
            _log.Debug("Processing Agent OnServiceStart ...");
            //Trigger One of the Waiting threadsby letting them know the Agent is Started
            _startCompleteEvent.Set();
            _log.Debug("Agent is Started ...");
        }

        /// <summary>
        /// Callback from the Agents when They are Stopped.
        /// </summary>
        public void OnServiceStop(object sender, ServiceStopEventArgs e)
        {
            _log.Info("Processing OnServiceStop.");
            // Any agent's stop notification shuts down every agent with a cached proxy, not just
            // the one that stopped.
            StopAllServices();
        }

        /// <summary>
        /// A callback method for receiving error messages occured in the agents.
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <returns></returns>
        public ErrorType OnMessage(string serverUrl, string name, string info, string chownr, string chownreml, DateTime time, long csize)
        {
            // Routes the message to the agent for this server. A proxy is created on demand, and
            // UnableToStartAdminService is returned when none answers a ping.
            var adminUrl = OBVITECUrlBuilder.GetAdminServiceUrl(serverUrl);
            var proxy = getAdminServiceProxy(adminUrl);

            if (proxy != null)
            {
                return proxy.SendMessage(name, info, chownr, chownreml, time, csize);
            }
            else
                return ErrorType.UnableToStartAdminService;
        }

        public bool RaiseAgentNotificationEvent(string messageType, string messageIcon, string messageBody, string reportPath)
        {
            if (AgentNotificationEvent != null)
            {
                // Handlers run synchronously on the calling thread, and an exception from a
                // handler propagates to the caller.
                AgentNotificationEvent(this, new AgentNotificationEventArgs(messageType, messageIcon, messageBody, reportPath));
            }
            // Returns true whether or not any handler is attached.
            return true;
        }

        #endregion

        #region Local Methods

        /// <summary>
        /// A callback method on the "Exit" of an Agent.
        /// </summary>
        private void OnAgentExited(object sender, EventArgs e)
        {
            // Raised on a thread-pool thread because registerAgentProcess turned on
            // EnableRaisingEvents for this process.
            var process = sender as Process;
            _log.DebugFormat("Exited Agent Process PID-{0}", process.Id);

            lock (_adminProxyLock)
            {
                if (process != null && _processIdAgenIdDict.Count 
                    > 0)
                {
                    var pid = process.Id;
                    string agentId;
                    // A pid that is not in the map, for example after StopAllServices cleared it,
                    // leaves agentId null, and nothing is cleaned up.
                    _processIdAgenIdDict.TryGetValue(pid, out agentId);
                    if (agentId != null)
                    {
                        _processIdAgenIdDict.Remove(pid);
                        AdminServiceProxy adminService;
                        _agenIdProxyDict.TryGetValue(agentId, out adminService);
                        if (adminService != null)
                        {
                            // Abort, not Close: the service end is gone, so a graceful close would
                            // only wait for it or fault.
                            adminService.Abort();
                            _agenIdProxyDict.Remove(agentId);
                        }

                        ManualResetEvent mre;
                        _agenIdRunninEventDict.TryGetValue(agentId, out mre);
                        if (mre != null)
                        {
                            // Releases a launch for this agent id that is waiting in
                            // startAgentProcess or checkAndStart(int).
                            mre.Set();
                        }
                    }
                }
            }
        }

        private void cleanUpOnExit()
        {

        }

        private void cleanUpOnStart()
        {

        }

        private AdminServiceProxy getAdminServiceProxy(string agentId)
        {
            // Here the agent id is also the address the proxy connects to, as in the current start
            // paths.
            return getAdminServiceProxy(agentId, agentId);
        }

        /// <summary>
        /// agentId is the cache key and adminUrl is the address for a new connection; the obsolete
        /// paths use different values for the two.
        /// </summary>
        private AdminServiceProxy getAdminServiceProxy(string agentId, string adminUrl)
        {
            _log.DebugFormat("Trying to get an Admin Proxy for {0}", agentId);

            AdminServiceProxy adminServiceProxy;

            lock (_adminProxyLock)
            {
                if (_agenIdProxyDict.TryGetValue(agentId, out adminServiceProxy))
                {
                    try
                    {
                        // A ping that returns an error code still hands back the cached proxy.
                        // Only a CommunicationException discards it.
                        var error = adminServiceProxy.Ping();
                        if (error != ErrorType.NoError)
                        {
                            _log.WarnFormat("Error retrieving AdminProxy");
                        }
                        return adminServiceProxy;
                    }
                    catch (CommunicationException)
                    {
                        _log.WarnFormat("Agent ver. {0} is in Faulted State", agentId);
                        // The faulted proxy is dropped, and control falls through to build a fresh
                        // one for the same key.
                        adminServiceProxy.Abort();
                        _agenIdProxyDict.Remove(agentId);
                    }
                }

                // A new proxy is cached only when its first ping succeeds; otherwise the method
                // returns null and nothing is stored.
                var errorType = createAdminServiceProxy(adminUrl, out adminServiceProxy);
                if (errorType == ErrorType.NoError)
                {
                    _agenIdProxyDict.Add(agentId, adminServiceProxy);
                    return adminServiceProxy;
                }
                else
                    _log.ErrorFormat("Unable to get Admin Service: {0}", errorType);
            }
            return null;
        }

        private void closeExistingAgents(string serverUrl)
        {
            _log.Debug("Checking for existing running agents, as server may have been updated.");
            AdminServiceProxy adminServiceProxy;
            // Only the proxy cached for this server's admin URL is used; an agent with no cached
            // proxy keeps running.
            var adminUrl = OBVITECUrlBuilder.GetAdminServiceUrl(serverUrl);

            lock (_adminProxyLock)
            {
                _agenIdProxyDict.TryGetValue(adminUrl, out adminServiceProxy);

                if (adminServiceProxy != null)
                {
                    try
                    {
                        // The pid map entry stays in place. When the process exits, OnAgentExited
                        // still finds the id, finds no proxy, and sets the reset event.
                        adminServiceProxy.ShutDown(0);
                        adminServiceProxy.Close();
                    }
                    catch (CommunicationException)
                    {
                        _log.Debug("Existing AdminProxy faulted! Creating new proxy to shutdown agent.");
                        adminServiceProxy.Abort();
                        AdminServiceProxy tempProxy;
                        if (createAdminServiceProxy(adminServiceProxy.Endpoint.Address.ToString(), out tempProxy) == ErrorType.NoError)
                        {
                            tempProxy.ShutDown(0);
                            tempProxy.Close();
                        }
                    }
                    finally
                    {
                        //Remove it from the existing list-
                        _agenIdProxyDict.Remove(adminUrl);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the Agent Version Info, and Starts a new Agent.
        /// if an agent of the same ver. already exists, then return right away, else
        /// Install/Start the Agent, and get the App Url.
        /// </summary>
        /// <returns></returns>
        private StartResult checkAndStart(AgentInfo agentInfo, string appToStart)
        {
            string installPath;
            // installPath is filled even when the build is missing, so the same path serves as the
            // install target and as the launch folder.
            if (!isInstalled(agentInfo.BuildLabel, out installPath))
            {
                try
                {
                    //Stop Existing Agents of the higher ver.
                    closeExistingAgents(agentInfo.ServerUrl);

                    //Binaries Are Not Installed, Downloadt the "installer" & Install-
                    downloadAndInstall(agentInfo.DownloadUrl, installPath);


                }
                catch (Exception ex)
                {
                    _log.Error("Download and Install Issue", ex);
                    return new StartResult(new ErrorInfo(ErrorType.DownloadAndInstallFailed.ToString(), ex.Message));
                }
            }

            try
            {
                var adminUrl = OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);

                //Start the Agent Process-
                var process = startAgentProcess(agentInfo, installPath);

                //Register Process
                registerAgentProcess(process, adminUrl);

                //Start the Agent -
                var proxy = getAdminServiceProxy(adminUrl);
                if (proxy != null)
                {

                    ServiceInfo info;
                    // The error message is empty on this path, and only the error type identifies
                    // the failure.
                    var errorType = proxy.StartAppService(appToStart, agentInfo.ServerUrl, OBVITECUrlBuilder.Port, out info);
                    if (errorType == ErrorType.NoError)
                    {
                        return new StartResult(info.ServiceUrl, info.ServiceVersion);
                    }
                    else
                        return new StartResult(new ErrorInfo(errorType.ToString(), string.Empty));
                }
                else
                    return new StartResult(new ErrorInfo(ErrorType.UnableToStartAdminService.ToString(), "Admin Service Problem"));
            }
            catch (Exception ex)
            {
                _log.Error("Unable to Start the Agent", ex);
                // Any launch, registration or remote-call exception is reported as
                // UnableToStartAdminService.
                return new StartResult(new ErrorInfo(ErrorType.UnableToStartAdminService.ToString(), ex.Message));
            }
        }

        private StartResult checkAndStart2(AgentInfo agentInfo, string appToStart, string executablePath, string commandLine)
        {
            string installPath;
            // Same install, launch and register sequence as checkAndStart; only the final request
            // differs, passing the caller's executable path, command line and parent pid through
            // StartAppService2.
            if (!isInstalled(agentInfo.BuildLabel, out installPath))
            {
                try
                {
                    //Stop Existing Agents of the higher ver.
                    closeExistingAgents(agentInfo.ServerUrl);

                    //Binaries Are Not Installed, Downloadt the "installer" & Install-
                    downloadAndInstall(agentInfo.DownloadUrl, installPath);
                }
                catch (Exception ex)
                {
                    _log.Error("Download and Install Issue", ex);
                    return new StartResult(new ErrorInfo(ErrorType.DownloadAndInstallFailed.ToString(), ex.Message));
                }
            }

            try
            {
                var adminUrl = OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);

                //Start the Agent Process-
                var process = startAgentProcess(agentInfo, installPath);

                //Register Process
                registerAgentProcess(process, adminUrl);

                //Start the Agent -
                var proxy = getAdminServiceProxy(adminUrl);
                if (proxy != null)
                {

                    ServiceInfo info;
                    var parms = new AdminServiceParams();
                    parms[AdminServiceParamIndex.ServiceName] = appToStart;
                    parms[AdminServiceParamIndex.ServerUrl] = agentInfo.ServerUrl;
                    // ParentPID comes from the pid handed to StartService.
                    parms[AdminServiceParamIndex.ProcessId] = agentInfo.ParentPID;
                    parms[AdminServiceParamIndex.CommandLine] = commandLine;
                    parms[AdminServiceParamIndex.ExecutablePath] = executablePath;

                    var errorType = proxy.StartAppService2(parms, out info);
                    if (errorType == ErrorType.NoError)
                    {
                        return new StartResult(info.ServiceUrl, info.ServiceVersion);
                    }
                    else
                        return new StartResult(new ErrorInfo(errorType.ToString(), string.Empty));
                }
                else
                    return new StartResult(new ErrorInfo(ErrorType.UnableToStartAdminService.ToString(), "Admin Service Problem"));
            }
            catch (Exception ex)
            {
                _log.Error("Unable to Start the Agent", ex);
                return new StartResult(new ErrorInfo(ErrorType.UnableToStartAdminService.ToString(), ex.Message));
            }
        }


        /// <summary>
        /// Starts an Agent Service from the given Install Path.
        /// </summary>
        /// <param name="agentInfo"></param>
        /// <param name="installPath"></param>
        /// <returns>The Started Process</returns>
        private Process startAgentProcess(AgentInfo agentInfo, string installPath)
        {
            // Example: build label B12 gives <install folder>\B12\ProductPointServiceAgent.exe,
            // the same file isInstalled checks for.
            var mainExec = string.Format(@"{0}{1}{2}{1}{3}.exe", _agentInstallLocationFolder, Path.DirectorySeparatorChar, agentInfo.BuildLabel, MAIN_EXEC);
            _log.DebugFormat("Will Execute: {0}", mainExec);
            var processInfo = new ProcessStartInfo(mainExec, installPath) { UseShellExecute = false, CreateNoWindow = true, WindowStyle = ProcessWindowStyle.Hidden };
            // This replaces the installPath passed to the constructor, so the agent receives only
            // these switches: build label, admin URL as its id, port and server URL.
            processInfo.Arguments = string.Format("/av:{0} /id:{1} /port:{2} /server:{3}", agentInfo.BuildLabel, OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl), OBVITECUrlBuilder.Port, agentInfo.ServerUrl);

            var adminUrl = OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);
            ManualResetEvent mre;

            lock (_adminProxyLock)
            {
                _agenIdRunninEventDict.TryGetValue(adminUrl, out mre);
            }
            // With no registered event there is no wait. On a timeout the launch goes ahead even
            // if the previous process is still running.
            if (mre != null && !mre.WaitOne(TimeSpan.FromSeconds(30)))
            {
                _log.Debug("Timed out waiting for Agent start manual reset event");
            }

            // CreateNoWindow only takes effect because UseShellExecute is false.
            var process = Process.Start(processInfo);
            _log.DebugFormat("Started Agent Process PID-{0}", process.Id);
            _log.Debug("Waiting for the Agent Start to Complete ...");

            //Waits for the Agent Service to Get Started, then proceed-
            var eventName = @"Local\" + OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);
            // Creates or opens a named auto-reset event in the session-local namespace, named
            // after the admin URL, and waits up to 10 seconds for the agent to set it.
            using (var ev = new EventWaitHandle(false, EventResetMode.AutoReset, eventName))
            {
                if (ev.WaitOne(TimeSpan.FromSeconds(10)))
                {
                    _log.Debug("Waiting Is Complete ...");
                }
                else
                    _log.Debug("Timed out on waiting for Agent to signal start of AdminService ...");
            }

            // Returned even after a timeout; the caller's proxy ping then decides whether the
            // agent is usable.
            return process;
        }

        /// <summary>
        /// Register and Agent Process against the Admin Service Url.
        /// </summary>
        /// <param name="process"></param>
        /// <param name="agentId"></param>
        private void registerAgentProcess(Process process, string agentId)
        {
            // Dictionary.Add throws if this pid already has an entry; the caller's catch turns
            // that into UnableToStartAdminService.
            lock (_adminProxyLock)
            {
                _processIdAgenIdDict.Add(process.Id, agentId);
                // Without EnableRaisingEvents, Exited never fires, and OnAgentExited would never
                // clean up or set the event.
                process.EnableRaisingEvents = true;
                process.Exited += new EventHandler(OnAgentExited);
                ManualResetEvent mre;
                _agenIdRunninEventDict.TryGetValue(agentId, out mre);
                if (mre != null)
                {
                    // A reused event is reset so that the next launch for this agent waits for
                    // this process to exit.
                    mre.Reset();
                }
                else
                {
                    mre = new ManualResetEvent(false);
                    _agenIdRunninEventDict.Add(agentId, mre);
                }
            }
        }

        /// <summary>
        /// Create Agent Admin Service Proxy object.
        /// </summary>
        /// <returns></returns>
        private static ErrorType createAdminServiceProxy(string agentId, out AdminServiceProxy adminServiceProxy)
        {
            //Create admin service proxy-
            adminServiceProxy = new AdminServiceProxy(agentId);
            //Rigorous way to check that the Agent is up & Running. 
            try
            {
                // The ping's return code is ignored; only an exception counts as unreachable. The
                // out proxy is assigned even on failure, and the callers shown use it only on
                // NoError.
                adminServiceProxy.Ping();
                return ErrorType.NoError;
            }
            catch (Exception ex)
            {
                _log.Warn("Unable to Ping Admin Service", ex);
                return ErrorType.UnableToStartAdminService;
            }
        }

        /// <summary>
        /// Downloads and Installs a particular version of Agent
        /// </summary>
        /// <param name="downloadUrl"></param>
        private void downloadAndInstall(string downloadUrl, string installPath)
        {
            // A random GUID file name in the temp folder keeps concurrent or repeated downloads
            // from overwriting each other.
            var msiName = Guid.NewGuid();
            var savePath = Path.Combine(Path.GetTempPath(), string.Format("{0}.msi", msiName));
            _log.DebugFormat("Download File from \"{0}\" into \"{1}\" .......\n\n", downloadUrl, savePath);
            _webClient.DownloadFile(downloadUrl, savePath);

            //Install the new Agent -
            var args = string.Format(@"/qb TARGETDIR=""{0}""", installPath);
            // The .msi file itself is started, with UseShellExecute left at its default so the
            // file association runs the installer.
            var processInfo = new ProcessStartInfo(savePath, args) { CreateNoWindow = true, WindowStyle = ProcessWindowStyle.Hidden };
            try
            {
                using (var process = Process.Start(processInfo))
                {
                    // Blocks the caller, and so _startLock, until the installer finishes. The exit
                    // code is not read.
                    process.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                // Start or wait errors are logged and not rethrown, so the caller carries on as if
                // the install succeeded.
                _log.Error("Install Issue ", ex);
            }
        }

        /// <summary>
        /// Check to see if the particular version of PP Server is installed or not.
        /// </summary>
        /// <returns></returns>
        private static bool isInstalled(string ver, out string installPath)
        {
            // Example: ver B12 gives <install folder>\B12, and the check looks for <install
            // folder>\B12\ProductPointServiceAgent.exe.
            installPath = string.Format("{0}{1}{2}", _agentInstallLocationFolder, Path.DirectorySeparatorChar, ver);
            var file = string.Format(@"{0}{1}{2}.exe", installPath, Path.DirectorySeparatorChar, MAIN_EXEC);
            return File.Exists(file);
        }

        /// <summary>
        /// Connect to the server & get the Agent Info.
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static void getAgentAndClientMgrInfo(string url, int parentPID, out AgentInfo agentInfo, out ClientManagerInfo clientMgrInfo)
        {
            //Get the manifest Data from the Server-
            var serverAddress = string.Format(
                @"{0}{1}{2}",
                url,
                url.EndsWith("/") ? string.Empty : "/",
                "Downloads/ProductPointServiceSetup.xml");

            // A slash is added only when the URL lacks one, so both forms of the URL reach the
            // same manifest path.
            using (var stream = Util.GetManifestStream(serverAddress))
            {
                var doc = new XPathDocument(stream);
                var nav = doc.CreateNavigator();
                //Agent Download Url Path-
                var downloadUrl = nav.SelectSingleNode("//PPSDownload").InnerXml;
                if (!string.IsNullOrEmpty(downloadUrl))
                {
                    // A relative download path is joined to the server URL; an empty value is kept
                    // empty.
                    downloadUrl = string.Format("{0}/{1}", url, downloadUrl);
                }
                //Agent Service Version-
                var verStr = nav.SelectSingleNode("//PPSReleaseVersion").InnerXml;
                var ver = new Version(verStr);
                var interfaceVer = ver.Major;
                var buildLabel = nav.SelectSingleNode("//PPSBuildLabel").InnerXml;
                // In development mode the installed build is the local one, whatever the server
                // advertises.
                if (_isDevEnv)
                    buildLabel = _devBuildLabel;

                var sessionGuid = Guid.Empty;

                agentInfo = new AgentInfo(url, downloadUrl, verStr, interfaceVer, buildLabel, sessionGuid, parentPID);

                //Next Info in the same file-

                var cMgrVerNode = nav.SelectSingleNode("//PPSCMgrVersion");
                // The client-manager nodes are optional and default to version 1.0.0 and a
                // culture-templated installer path.
                var cMgrVer = cMgrVerNode != null ? cMgrVerNode.InnerXml : "1.0.0";
                var cMgrDlPath = nav.SelectSingleNode("//PPSCMgrDownload");
                var cMgrDownloadUrl = cMgrDlPath != null ? cMgrDlPath.InnerXml : "/Downloads/ProductPointClientManager-[culture].msi";
                if (!string.IsNullOrEmpty(cMgrDownloadUrl))
                {
                    cMgrDownloadUrl = string.Format("{0}/{1}", url, cMgrDownloadUrl);
                }
                // [culture] becomes the current thread's culture name, for example en-US.
                cMgrDownloadUrl = cMgrDownloadUrl.Replace("[culture]", System.Windows.Forms.Application.CurrentCulture.Name);

                // A malformed client-manager version throws here; the caller's catch reports it as
                // a connection error.
                clientMgrInfo = new ClientManagerInfo(new Version(cMgrVer), cMgrDownloadUrl);
            }
        }

        private void checkClientManagerUpdate(ClientManagerInfo clientManagerInfo)
        {
            // Skipped in development mode. TryEnter on the shared instance makes a call return at
            // once, with no check, while another thread is already checking.
            if (!_isDevEnv && Monitor.TryEnter(ServiceUpdate.Instance))
            {
                try
                {
                    ServiceUpdate.Instance.checkForUpdate(clientManagerInfo);
                }
                finally
                {
                    Monitor.Exit(ServiceUpdate.Instance);
                }
            }
        }

        /// <summary>
        /// Null for a process this user cannot read, such as another user's or session's agent.
        /// </summary>
        private static ProcessModule getMainModule(Process process)
        {
            try
            {
                return process.MainModule;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return null;
            }
        }

        private RunningStatus getRunningStatus(string ver, string serverUrl, string appName, out ServiceInfo serviceUrl)
        {
            // Only processes with the agent's executable name are considered.
            var mainExecProcesses = Process.GetProcessesByName(MAIN_EXEC);
            foreach (var process in mainExecProcesses)
            {
                var module = getMainModule(process);
                // Processes whose module cannot be read are skipped.
                if (module == null)
                    continue;
                // This is a plain suffix match on the folder path, so label 12 also matches a
                // folder named B12.
                if (Path.GetDirectoryName(module.FileName).EndsWith(ver))
                {
                    var adminUrl = OBVITECUrlBuilder.GetAdminServiceUrl(serverUrl);
                    // The first matching process whose agent answers a ping decides the status. If
                    // no proxy can be obtained, the loop keeps going and may end in NotRunning.
                    var proxy = getAdminServiceProxy(adminUrl);
                    if (proxy != null)
                    {
                        if (proxy.IsAppServiceRunning(appName, out serviceUrl))
                        {
                            return RunningStatus.Running;
                        }
                        else
                        {
                            return RunningStatus.InterfaceNotRunning;
                        }
                    }
                }
            }

            // Out value is null only in the NotRunning case.
            serviceUrl = null;
            return RunningStatus.NotRunning;
        }

        #region These Methods have been obsoleted - do not use.

        public AgentInfo GetAgentInfo(string url, int parentPID)
        {
            AgentInfo agentInfo;
            ClientManagerInfo cMgrInfo;
            // The client-manager info is discarded and no update check runs; exceptions reach the
            // caller.
            getAgentAndClientMgrInfo(url, parentPID, out agentInfo, out cMgrInfo);
            return agentInfo;
        }

        /// <summary>
        /// Checks the Agent Version Info, and Starts a new Agent.
        /// if an agent of the same ver. already exists, then return right away, else
        /// Install/Start the Agent.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="interfaceVer">On Call, this value should be "0", on call back it should have the 
        /// interface ver</param>
        /// <param name="agentInfo"></param>
        /// <returns></returns>
        [Obsolete("Use a New Version from ServiceManager")]
        public ErrorType StartService(string url, int interfaceVer, int parentPID, out AgentInfo agentInfo)
        {
            _log.DebugFormat("Trying to start a server {0} with interfaceVer={1} and parentPID={2}", url, interfaceVer, parentPID);

            agentInfo = null;
            try
            {
                //Connect to Server and Obtain build, and download info-
                ClientManagerInfo cMgrInfo;
                // Same manifest read and update check as the newer StartService, with failures
                // reported as UnableToConnectToServer.
                getAgentAndClientMgrInfo(url, parentPID, out agentInfo, out cMgrInfo);
                checkClientManagerUpdate(cMgrInfo);

            }
            catch (Exception ex)
            {
                _log.ErrorFormat("Unable to get Info from the Server {0}", url);
                _log.Error("Error: ", ex);
                return ErrorType.UnableToConnectToServer;
            }

            // The incoming interfaceVer is always replaced by the manifest's major version.
            interfaceVer = agentInfo.InterfaceVersion;
            var errorType = SetupAgent(interfaceVer, agentInfo);
            return errorType;
        }

        private ErrorType SetupAgent(int interfaceVer, AgentInfo agentInfo)
        {
            lock (_startLock)
            {
                _log.Debug("Start Locked Area Begin ...");
                // Passes the admin URL as the agent id, so any proxy created is cached under the
                // same key the newer paths use.
                switch (getRunningStatus(agentInfo.BuildLabel, OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl), interfaceVer))
                {
                    case RunningStatus.NotRunning:
                        _log.DebugFormat("Satus: {0}", RunningStatus.NotRunning);
                        return checkAndStart(agentInfo, interfaceVer);

                    case RunningStatus.InterfaceNotRunning:
                        agentInfo.IsRunning = true;
                        _log.DebugFormat("Satus: {0}", RunningStatus.InterfaceNotRunning);
                        var adminUrl = OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);
                        // The proxy connects at the build-label address but is cached under the
                        // server's admin URL.
                        var adminUrlDep = OBVITECUrlBuilder.GetAdminServiceUrlDep(agentInfo.BuildLabel);
                        var proxy = getAdminServiceProxy(adminUrl, adminUrlDep);
                        return proxy.StartService(interfaceVer);
                    default:
                        agentInfo.IsRunning = true;
                        _log.DebugFormat("Satus: {0}", RunningStatus.Running);
                        return ErrorType.NoError;
                }
            }
        }

        /// <summary>
        /// Same search as the newer overload, but the agent is asked whether the interface version
        /// is running instead of a named app.
        /// </summary>
        private RunningStatus getRunningStatus(string ver, string agentId, int interfaceVer)
        {
            var mainExecProcesses = Process.GetProcessesByName(MAIN_EXEC);
            foreach (var process in mainExecProcesses)
            {
                var module = getMainModule(process);
                if (module == null)
                    continue;
                if (Path.GetDirectoryName(module.FileName).EndsWith(ver))
                {
                    var adminUrlDep = OBVITECUrlBuilder.GetAdminServiceUrlDep(ver);
                    // A new proxy is created at the build-label address and stored under agentId.
                    var proxy = getAdminServiceProxy(agentId, adminUrlDep);
                    if (proxy != null)
                    {
                        if (proxy.IsInterfaceRunning(interfaceVer))
                        {
                            return RunningStatus.Running;
                        }
                        else
                        {
                            return RunningStatus.InterfaceNotRunning;
                        }
                    }
                }
            }
            return RunningStatus.NotRunning;
        }

        private ErrorType checkAndStart(AgentInfo agentInfo, int interfaceVer)
        {
            string installPath;
            if (!isInstalled(agentInfo.BuildLabel, out installPath))
            {
                try
                {
                    //Stop Existing Agents of the higher ver.
                    closeExistingAgents(agentInfo.ServerUrl);

                    //Binaries Are Not Installed, Downloadt the "installer" & Install-
                    downloadAndInstall(agentInfo.DownloadUrl, installPath);


                }
                catch (Exception ex)
                {
                    _log.Error("Download and Install Issue", ex);
                    return ErrorType.DownloadAndInstallFailed;
                }
            }

            var mainExec = string.Format(@"{0}{1}{2}{1}{3}.exe", _agentInstallLocationFolder, Path.DirectorySeparatorChar, agentInfo.BuildLabel, MAIN_EXEC);
            _log.DebugFormat("Will Execute: {0}", mainExec);
            var processInfo = new ProcessStartInfo(mainExec, installPath)
            {
                Arguments = string.Format(@"/iv:{0} /av:{1}", interfaceVer, agentInfo.BuildLabel),
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };

            try
            {
                var adminUrl = OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);
                ManualResetEvent mre;
                
                lock (_adminProxyLock)
                {
                    _agenIdRunninEventDict.TryGetValue(adminUrl, out mre);
                }
                // Same wait as in startAgentProcess for the previous process registered under this
                // admin URL.
                if (mre != null && !mre.WaitOne(TimeSpan.FromSeconds(30)))
                {
                    _log.Debug("Timed out waiting for Agent start manual reset event");
                }

                var process = Process.Start(processInfo);
                _log.DebugFormat("Started Agent Process PID-{0} in 1.0 compatibility mode", process.Id);

                _log.Debug("Waiting for the Agent Start to Complete ...");
                //Waits for the Agent Service to Get Started, then proceed-
                var eventName = @"Local\" + OBVITECUrlBuilder.GetAdminServiceUrlDep(agentInfo.BuildLabel);
                // The start signal name comes from the build-label address, not from the server's
                // admin URL.
                using (var ev = new EventWaitHandle(false, EventResetMode.AutoReset, eventName))
                {
                    if (ev.WaitOne(TimeSpan.FromSeconds(10)))
                    {
                        _log.Debug("Waiting Is Complete ...");
                    }
                    else
                        _log.Debug("Timed out on waiting for Agent to signal start of AdminService ...");
                }

                var adminServ = OBVITECUrlBuilder.GetAdminServiceUrlDep(agentInfo.BuildLabel);
                // Registered under the server's admin URL, so OnAgentExited clears the proxy
                // cached under that key.
                registerAgentProcess(process, adminUrl);
                //Start the Agent - it should never happen, since we check if the admin service is not running previously-
                var proxy = getAdminServiceProxy(adminUrl, adminServ);
                // Version 0 or below yields UnableToStartAdminService even with a live proxy.
                // Since the version is the manifest's major number, a 0.x manifest always ends
                // here.
                if (proxy != null && interfaceVer > zeroInterfaceVersion)
                {
                    return proxy.StartService(interfaceVer);
                }
                else
                    return ErrorType.UnableToStartAdminService;

            }
            catch (Exception ex)
            {
                _log.Error("Unable to Start the Agent", ex);
                return ErrorType.UnableToStartAdminService;
            }
        }

        #endregion

        #endregion
    }
}
