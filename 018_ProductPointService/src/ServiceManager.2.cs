/*
 * Starts, tracks and stops local agent processes for a remote server and hands callers the address
 * of a service running inside one. A start request first reads a setup XML from the server to
 * learn the build label, interface version and download locations. It then checks, under one lock,
 * whether a matching agent process is already running. If none is, it installs that build when its
 * executable is missing, launches it, waits for its named start event and registers the process.
 * Admin-service proxies, process-id mappings and per-agent reset events are shared dictionaries
 * guarded by a second lock, which process-exit callbacks also take.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Net.Security;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml.XPath;
using System.Diagnostics;
using log4net;

using System.Security.AccessControl;
using System.Security.Principal;
using InternalInterface;
using CommonUtil;
using ProductPointService.Admin;
using ProductPointService.Event;
#endregion

namespace ProductPointService
{
    /// <summary>
    /// Keeps per-instance caches keyed by the admin service URL built from a server URL. Process
    /// exits and the stop event remove entries from these caches, and start requests add them.
    /// </summary>
    internal sealed class ServiceManager
    {

        // Fields
        #region Fields
        private static readonly ILog _log = LogManager.GetLogger(typeof(ServiceManager));
        /// <summary>
        /// Set by OnServiceStart; as an auto-reset event each Set releases one waiter and then
        /// resets.
        /// </summary>
        private readonly AutoResetEvent _startCompleteEvent = new AutoResetEvent(false);
        /// <summary>
        /// Read by OpenModel and cleared by StopAllServices; its ServerUrl values are matched
        /// against the URL of a model to open.
        /// </summary>
        private readonly Dictionary<string/*agentId*/, AgentInfo> _agenVerInfoDict = new Dictionary<string, AgentInfo>();
        /// <summary>
        /// Cached proxies keyed by the string that was passed as agentId to getAdminServiceProxy.
        /// Callers pass the admin service URL as that key. Guarded by _adminProxyLock.
        /// </summary>
        private readonly Dictionary<string/*agentId*/, AdminServiceProxy> _agenIdProxyDict = new Dictionary<string, AdminServiceProxy>();
        /// <summary>
        /// Maps an agent process id to the key it was registered under, so OnAgentExited can find
        /// the proxy and event to clean up. Guarded by _adminProxyLock.
        /// </summary>
        private readonly Dictionary<int/*processId*/, string/*agentId*/> _processIdAgenIdDict = new Dictionary<int, string>();
        /// <summary>
        /// One event per agent key. registerAgentProcess resets it when a process starts and
        /// OnAgentExited sets it when that process exits. checkAndStart waits on it before
        /// launching a replacement.
        /// </summary>
        private readonly Dictionary<string/*agentId*/, ManualResetEvent> _agenIdRunninEventDict = new Dictionary<string, ManualResetEvent>();
        /// <summary>
        /// Serializes the whole check-then-launch sequence in both SetupAgent overloads, so two
        /// callers cannot start the same agent twice. When both locks are held, it is taken outside
        /// _adminProxyLock.
        /// </summary>
        private readonly object _startLock = new object();
        /// <summary>
        /// Guards the proxy, process-id and event dictionaries. It is also taken inside _startLock
        /// via getAdminServiceProxy and registerAgentProcess.
        /// </summary>
        private readonly object _adminProxyLock = new object();
        /// <summary>
        /// Shared by the setup XML read and the installer download. Both run with the current
        /// user's default credentials, set in the constructor.
        /// </summary>
        private readonly WebClient _webClient;
        /// <summary>
        /// Passed to ShutDown, and used as the lower bound an interface version must exceed before
        /// the interface-version start path calls StartService on the agent.
        /// </summary>
        private const int zeroInterfaceVersion = 0;
        /// <summary>
        /// Set once by the static constructor. When true, the build label from the server is
        /// replaced with _devBuildLabel and client manager update checks are skipped.
        /// </summary>
        private static readonly bool _isDevEnv;
        private static readonly string _devBuildLabel;
        /// <summary>
        /// Root folder under which each build label gets its own subfolder holding MAIN_EXEC.exe.
        /// </summary>
        private static readonly string _agentInstallLocationFolder;
        /// <summary>
        /// Process name used to find running agents, and the base name of the executable that is
        /// launched.
        /// </summary>
        private const string MAIN_EXEC = "ProductPointServiceAgent";
        #endregion


        #region ServiceManager
        /// <summary>
        /// Subscribes to the shared event manager so that service start signals _startCompleteEvent
        /// and service stop shuts down every agent.
        /// </summary>
        public ServiceManager()
        {
            EventManagerFactory.EventManager.ServiceStarted += OnServiceStart;
            _webClient = new WebClient();
            _webClient.Credentials = CredentialCache.DefaultCredentials;
            EventManagerFactory.EventManager.ServiceStoped += OnServiceStop;
        } 
        #endregion

        #region for dev env
        /// <summary>
        /// Resolves the "dev.env" user option once per process. The result decides where agents are
        /// installed and which build label is used.
        /// </summary>
        static ServiceManager()
        {
            // An empty or missing value takes the final else branch: not dev mode, with the
            // default install folder under the user's application data.
            string devEnvVal = Util.ResolveUserOption("dev.env");
            _isDevEnv = !string.IsNullOrEmpty(devEnvVal);
            if (_isDevEnv)
            {
                // "true" derives paths from the running executable and "false" uses the default
                // folder. Any other text is treated as a path, handled in the else branch below.
                if (bool.TryParse(devEnvVal, out _isDevEnv))
                {
                    if (_isDevEnv)
                    {
                        // Replaces every occurrence of the service's name with MAIN_EXEC in the
                        // running executable's folder. Example: "D:\b\ProductPointService\b42"
                        // becomes "D:\b\ProductPointServiceAgent\b42", so the install folder is
                        // "D:\b\ProductPointServiceAgent" and the build label is "b42".
                        string devDir = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName).Replace("ProductPointService", MAIN_EXEC);
                        _agentInstallLocationFolder = Path.GetDirectoryName(devDir);
                        _devBuildLabel = Path.GetFileName(devDir);
                    }
                    else
                    {
                        // Produces ApplicationData\<fixed folder>\MAIN_EXEC, the same folder as
                        // when the option is unset.
                        _agentInstallLocationFolder = string.Format("{0}{1}{2}{1}{3}",
                            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.DirectorySeparatorChar, "VALBEZA", MAIN_EXEC);
                    }
                }
                else
                {
                    // A non-boolean value is a path. Example: "D:\agents\x" gives the install
                    // folder "D:\agents" and the fixed build label "local", so agents are looked
                    // for in "D:\agents\local".
                    _isDevEnv = true;
                    _agentInstallLocationFolder = Path.GetDirectoryName(devEnvVal);
                    _devBuildLabel = "local";
                }
            }
            else
            {
                // Default install root: application data folder, a fixed subfolder, then a folder
                // named after MAIN_EXEC.
                _agentInstallLocationFolder = string.Format("{0}{1}{2}{1}{3}",
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.DirectorySeparatorChar, "VALBEZA", MAIN_EXEC);
            }
            // End for dev env  
        } 
        #endregion



        #region StartService
        /// <summary>
        /// Interface-version start path, also used by OpenModel. It returns only an error code and
        /// passes the server's agent data back through agentInfo. agentInfo stays null if reading
        /// the server's setup data fails.
        /// </summary>
        [Obsolete("Use a New Version from ServiceManager")]
        public ErrorType StartService(string url, int interfaceVer, int parentPID, out AgentInfo agentInfo)
        {
            _log.DebugFormat("Trying to start a server {0} with interfaceVer={1} and parentPID={2}", url, interfaceVer, parentPID);

            agentInfo = null;
            try
            {
                ClientManagerInfo clientMgrInfo;
                // Reads the setup XML and may trigger a client manager update. Any exception from
                // either step, including a missing XML node, ends with
                // E_UNABLE_TO_GET_INFO_FROM_SERVER.
                getAgentAndClientMgrInfo(url, parentPID, out agentInfo, out  clientMgrInfo);
                checkClientManagerUpdate(clientMgrInfo);
            }
            catch (Exception ex)
            {
                _log.ErrorFormat("Unable to get Info from the Server {0}", url);
                _log.Error("Error: ", ex);
                return ErrorType.E_UNABLE_TO_GET_INFO_FROM_SERVER;
            }
            // The interfaceVer argument is replaced by the server's major version, so a caller's
            // value, such as OpenModel's zero, has no effect on what is started.
            interfaceVer = agentInfo.InterfaceVersion;

            return SetupAgent(interfaceVer, agentInfo);
        }

        /// <summary>
        /// Decides, under _startLock, whether to launch a new agent, ask a running one to start an
        /// interface version, or report success. On every path that does not launch a process,
        /// agentInfo.IsRunning is set to true.
        /// </summary>
        private ErrorType SetupAgent(int interfaceVer, AgentInfo agentInfo)
        {

            #region Start Locked Area
            lock (_startLock)
            {
                _log.Debug("Start Locked Area Begin ...");
                // The admin service URL for the server is passed as the cache key. The
                // deprecated-style URL for the build label is used only as the endpoint when a new
                // proxy must be created.
                switch (getRunningStatus(agentInfo.BuildLabel, CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl), interfaceVer))
                {
                    case RunningStatus.NotRunning:
                        _log.DebugFormat("Satus: {0}", RunningStatus.NotRunning);
                        return checkAndStart(agentInfo, interfaceVer);
                    case RunningStatus.InterfaceNotRunning:
                        {
                            // A matching process answered but lacks this interface version, so the
                            // existing agent is asked to start it rather than launching another
                            // process.
                            agentInfo.IsRunning = true;
                            _log.DebugFormat("Satus: {0}", RunningStatus.InterfaceNotRunning);
                            string sUrl = CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);
                            string adminUrl = CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrlDep(agentInfo.BuildLabel);
                            // This call can return null if the proxy cannot be created.
                            AdminServiceProxy agentPoxy = getAdminServiceProxy(sUrl, adminUrl);
                            return agentPoxy.StartService(interfaceVer);
                        }
                    default:
                        agentInfo.IsRunning = true;
                        _log.DebugFormat("Satus: {0}", RunningStatus.Running);
                        return ErrorType.OK;
                }
            }
            #endregion		
        }
        /// <summary>
        /// Scans processes named MAIN_EXEC and takes the first whose folder name ends with the
        /// build label and whose admin proxy can be obtained. That process's answer for the
        /// interface version decides Running or InterfaceNotRunning. With no such process, the
        /// result is NotRunning.
        /// </summary>
        private RunningStatus getRunningStatus(string ver, string agentId, int interfaceVer)
        {

            Process[] localByName = Process.GetProcessesByName(MAIN_EXEC);
            foreach (Process pp in localByName)
            {
                ProcessModule pM = pp.MainModule;
                // Matches by the executable's folder suffix, so agents of other build labels are
                // skipped. A process with a matching folder but no reachable proxy lets the scan
                // continue.
                if (Path.GetDirectoryName(pM.FileName).EndsWith(ver))
                {
                    string adminUrl = CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrlDep(ver);
                    AdminServiceProxy agentPoxy = getAdminServiceProxy(agentId, adminUrl);
                    if (agentPoxy != null)
                    {
                        if (agentPoxy.IsInterfaceRunning(interfaceVer))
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
        /// <summary>
        /// Ensures the build is installed, launches its executable, waits for its start signal and
        /// asks it to start the interface version. Every failure is turned into an ErrorType rather
        /// than thrown.
        /// </summary>
        private ErrorType checkAndStart(AgentInfo agentInfo, int interfaceVer)
        {
            string installPath;
            // When the executable is missing, any running agent for this server is shut down
            // first, then the new build is installed into installPath. Example: folder "C:\A" and
            // label "b42" give "C:\A\b42".
            if (!isInstalled(agentInfo.BuildLabel, out installPath))
            {
                try // Download and Install
                {
                    // Runs before the download so the agent of a previous build for the same
                    // server is stopped before the new one is installed.
                    closeExistingAgents(agentInfo.ServerUrl);
                    downloadAndInstall(agentInfo.DownloadUrl, installPath);
                }
                catch (Exception ex)
                {
                    _log.Error("Download and Install Issue", ex);
                    return ErrorType.E_UNABLE_TO_DOWNLOAD_AND_INSTALL_AGENT;
                }
            }
            string excutablePath = string.Format("{0}{1}{2}{1}{3}.exe",
                _agentInstallLocationFolder, Path.DirectorySeparatorChar, agentInfo.BuildLabel, MAIN_EXEC);

            _log.DebugFormat("Will Execute: {0}", excutablePath);
            // The object initializer's Arguments replaces the arguments given to the constructor,
            // so the process receives only the "/iv:" and "/av:" switches, e.g. "/iv:3 /av:b42".
            var startInfo = new ProcessStartInfo(excutablePath, installPath)
            {
                Arguments = string.Format("/iv:{0} /av:{1}", interfaceVer, agentInfo.BuildLabel),
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };

            try // Start Agent
            {
                string adminUrl = CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);
                
                #region Only Needed if the we are using an existing autoResetWaithandle
                // If an earlier agent for this key was registered, this waits up to 30 seconds for
                // its exit event. After a timeout, the launch proceeds anyway.
                ManualResetEvent miEvent;
                lock (_adminProxyLock)
                {
                    _agenIdRunninEventDict.TryGetValue(adminUrl, out miEvent);
                } 
                #endregion
                if (miEvent != null)
                {
                    if (!miEvent.WaitOne(TimeSpan.FromSeconds(30)))
                    {
                        _log.Debug("Timed out waiting for Agent start manual reset event");
                    }
                }
                // Start Process
                Process p = Process.Start(startInfo);
                _log.DebugFormat("Started Agent Process PID-{0} in 1.0 compatibility mode", p.Id);
                // Wait for Agent to Start
                _log.Debug("Waiting for the Agent Start to Complete ...");
                // The agent is expected to signal a named auto-reset event in the session-local
                // namespace whose name is built from the build label's admin URL. Creating it here
                // with the same name lets either side open it first.
                string globalEventName = @"Local\" + CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrlDep(agentInfo.BuildLabel);
                using (EventWaitHandle wh = new EventWaitHandle(false, EventResetMode.AutoReset, globalEventName))
                {
                    // A 10 second timeout only logs and continues, so a slow agent may not yet
                    // answer the proxy creation below.
                    if (wh.WaitOne(TimeSpan.FromSeconds(10)))
                    {
                        _log.Debug("Waiting Is Complete ...");
                    }
                    else
                    {
                        _log.Debug("Timed out on waiting for Agent to signal start of AdminService ...");
                    }
                }
                // Get Admin Service
                string adminEndPointUrl = CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrlDep(agentInfo.BuildLabel);
                // Registration happens after the wait so that the exit handler, the id mapping and
                // a reset exit event exist before the proxy is cached under the same key.
                registerAgentProcess(p, adminUrl);
                AdminServiceProxy adminProxy = getAdminServiceProxy(adminUrl, adminEndPointUrl);
                // A null proxy, or an interface version of zero or less, both report
                // E_UNABLE_TO_GET_AGENT_ADMIN_ADDRESS even when the process itself started.
                if (adminProxy != null && interfaceVer > zeroInterfaceVersion)
                {
                    return adminProxy.StartService(interfaceVer);
                }
                else
                {
                    return ErrorType.E_UNABLE_TO_GET_AGENT_ADMIN_ADDRESS;
                }
            }
            catch (Exception ex)
            {
                _log.Error("Unable to Start the Agent", ex);
                return ErrorType.E_UNABLE_TO_GET_AGENT_ADMIN_ADDRESS;
            }

        }
        #endregion

        #region StartService
        /// <summary>
        /// Static, so handlers receive notifications raised from any ServiceManager instance.
        /// </summary>
        public static event EventHandler<AgentNotificationEventArgs> AgentNotificationEvent;
        /// <summary>
        /// Name-based start path. It returns either a service URL and version or error information.
        /// Servers whose major version is above 1 use the name-based agent calls. Example: release
        /// version "2.0.1" starts by name, while "1.4" falls back to the interface-version path.
        /// </summary>
        public StartResult StartService(string name, string serverUrl, int pidStr)
        {
            _log.DebugFormat("Trying to start a Service {0} from the ServerUrl {1}", name, serverUrl);

            AgentInfo agentInfo;
            try
            {
                ClientManagerInfo clientMgrInfo;
                getAgentAndClientMgrInfo(serverUrl, pidStr, out agentInfo, out clientMgrInfo);
                checkClientManagerUpdate(clientMgrInfo);
            }
            catch (Exception ex)
            {
                _log.ErrorFormat("Unable to get Info from the Server {0}", serverUrl);
                _log.Error("Error: ", ex);
                return new StartResult(new ErrorInfo(ErrorType.E_UNABLE_TO_CONNECT_TO_SERVER.ToString(), ex.Message));
            }

            var interfaceVer = agentInfo.InterfaceVersion;

            // Only major versions 2 and higher use SetupAgent(name, ...), which asks the agent for
            // a named app service.
            if (interfaceVer > 1)
            {
                return SetupAgent(name, agentInfo);
            }
            else
            {
                // For version 1 or lower, the service URL is not returned by the agent. It is
                // built locally from the build label and interface version once the agent reports
                // OK.
                ErrorType startResult = SetupAgent(interfaceVer, agentInfo);
                if (startResult == ErrorType.OK)
                {
                    return new StartResult(
                        CommonUtil.OBVITECUrlBuilder.GetAppServiceUrl(agentInfo.BuildLabel, agentInfo.InterfaceVersion), agentInfo.InterfaceVersion.ToString());
                }
                else
                {
                    return new StartResult(new ErrorInfo(startResult.ToString(), "Error Starting the Service"));
                }
            }
        }



        /// <summary>
        /// Same locked check-then-start flow as the interface-version overload. Here the agent is
        /// asked about a named app service, and that service's URL and version come back in a
        /// StartResult.
        /// </summary>
        private StartResult SetupAgent(string name, AgentInfo agentInfo)
        {
            ServiceInfo serviceInfo;

            #region Start Locked Area
            lock (_startLock)
            {
                _log.Debug("Start Locked Area Begin ...");
                // serviceInfo is filled by the agent's IsAppServiceRunning answer when a matching
                // process is found, and set to null when none is.
                switch (getRunningStatus(agentInfo.BuildLabel, agentInfo.ServerUrl, name, out serviceInfo))
                {
                    case RunningStatus.NotRunning:
                        _log.DebugFormat("Satus: {0}", RunningStatus.NotRunning);
                        return checkAndStart(agentInfo, name);
                    case RunningStatus.InterfaceNotRunning:
                        {
                            agentInfo.IsRunning = true;
                            _log.DebugFormat("Satus: {0}", RunningStatus.InterfaceNotRunning);
                            string sUrl = CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);
                            // Uses the admin URL both as the cache key and as the endpoint. A null
                            // proxy here would throw on the next call inside the lock.
                            AdminServiceProxy agentPoxy = getAdminServiceProxy(sUrl);
                            ErrorType err = agentPoxy.StartAppService(name,
                                agentInfo.ServerUrl, CommonUtil.OBVITECUrlBuilder.Port, out serviceInfo);
                            if (err == ErrorType.OK)
                            {
                                return new StartResult(serviceInfo.ServiceUrl, serviceInfo.ServiceVersion);
                            }
                            else
                            {
                                return new StartResult(new ErrorInfo(err.ToString(), "Error Starting the Service"));
                            }
                        }
                    default:
                        agentInfo.IsRunning = true;
                        _log.DebugFormat("Satus: {0}", RunningStatus.Running);
                        // Running means the status check already obtained the service's URL and
                        // version, so they are returned without another agent call.
                        return new StartResult(serviceInfo.ServiceUrl, serviceInfo.ServiceVersion);
                }
            }
            #endregion		
        }

        #endregion

        #region OpenModel
        /// <summary>
        /// Asks an agent to open a model and returns the agent's result string. The string stays
        /// empty if no agent can be reached. Known agents whose server URL contains the requested
        /// one are tried first. Otherwise an agent is started for that server.
        /// </summary>
        public string OpenModel(OpenModelInfo info)
        {
            string result = string.Empty;
            foreach (var key in _agenVerInfoDict.Keys)
            {
                if (_agenVerInfoDict[key].ServerUrl.Contains(info.ServerUrl))
                {
                    info.ParentPID = _agenVerInfoDict[key].ParentPID;
                    AdminServiceProxy adminProxy = getAdminServiceProxy(key);

                    if (adminProxy != null)
                    {
                        // Both outcomes return the agent's result, so the first matching entry
                        // with a proxy ends the search whatever its error code.
                        if (adminProxy.OpenModel(info, out result) == ErrorType.OK)
                        {
                            return result;
                        }
                        else
                        {
                            return result;
                        }
                    }
                }
            }

            var parentPID = 0;
            AgentInfo agentInfo;
            // Starts the agent through the interface-version path with parent process id 0. That
            // path replaces the zero interface version with the server's own.
            StartService(info.ServerUrl, zeroInterfaceVersion, parentPID, out agentInfo);
            // agentInfo is null only when reading the server's setup data failed. A start that
            // failed after that still continues to the proxy lookup below.
            if (agentInfo == null)
                return result;

            string adminUrl = CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);
            AdminServiceProxy adminProxy1 = getAdminServiceProxy(adminUrl);
            if (adminProxy1 == null)
                return result;
            if (adminProxy1.OpenModel(info, out result) == ErrorType.OK)
            {
                return result;
            }
            else
            {
                return result;
            }

        }
        #endregion

        #region StopAllSevice
        /// <summary>
        /// Shuts down every cached agent and empties the process, proxy and agent info collections.
        /// The per-agent reset events are kept.
        /// </summary>
        public void StopAllServices()
        {
            // Cleanup Processes
            lock (_adminProxyLock)
            {
                // Cleared first so that OnAgentExited, which runs when each agent exits, finds no
                // mapping and leaves the proxy dictionary alone while it is enumerated here.
                _processIdAgenIdDict.Clear();

                _log.Debug("Closing all existing Agents...");
                foreach (var ag in _agenIdProxyDict)
                {
                    if (ag.Value != null)
                    {
                        try
                        {
                            ag.Value.ShutDown(zeroInterfaceVersion);
                            ag.Value.Close();
                        }
                        catch (CommunicationException)
                        {
                            // A faulted channel cannot be reused. It is aborted and a fresh proxy
                            // to the same endpoint address is created just to send the shutdown.
                            _log.Warn("Agent AdminProxy faulted! Creating new proxy to shutdown agent.");
                            ag.Value.Abort();
                            AdminServiceProxy adminServiceProxy;
                            // createAdminServiceProxy always assigns the out proxy, so the else
                            // branch can abort it even when the ping failed.
                            if (createAdminServiceProxy(ag.Value.Endpoint.Address.ToString(), out adminServiceProxy) == ErrorType.OK)
                            {
                                adminServiceProxy.ShutDown(zeroInterfaceVersion);
                                adminServiceProxy.Close();
                            }
                            else
                            {
                                adminServiceProxy.Abort();
                            }
                        }
                    }
                }
                _agenIdProxyDict.Clear();
            }
            // Cleared outside _adminProxyLock; OpenModel reads this dictionary without that lock.
            _agenVerInfoDict.Clear();
        } 
        #endregion

        #region Service Events
        /// <summary>
        /// Handler for the event manager's service-started event.
        /// </summary>
        public void OnServiceStart(object sender, ProductPointService.Event.ServiceStartEventArgs e)
        {
            _log.Debug("Processing Agent OnServiceStart ...");
            _startCompleteEvent.Set();
            _log.Debug("Agent is Started ...");
        }

        /// <summary>
        /// Handler for the service-stopped event. It shuts down all agents through StopAllServices.
        /// </summary>
        public void OnServiceStop(object sender, ProductPointService.Event.ServiceStopEventArgs e)
        {
            _log.Info("Processing OnServiceStop.");
            StopAllServices();
        }

        /// <summary>
        /// Forwards a message to the agent serving serverUrl. It returns
        /// E_UNABLE_TO_PROCESS_MESSAGE when no admin proxy can be obtained.
        /// </summary>
        public ErrorType OnMessage(string serverUrl, string name, string info, string chownr, string chownreml, DateTime time, long csize)
        {
            string adminUrl = CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrl(serverUrl);
            AdminServiceProxy adminProxy = getAdminServiceProxy(adminUrl);
            if (adminProxy != null)
            {
                return adminProxy.SendMessage(name, info, chownr, chownreml, time, csize);
            }
            return ErrorType.E_UNABLE_TO_PROCESS_MESSAGE;
        }
        #endregion
        // Methods
        #region Internal Methods
        public bool RaiseAgentNotificationEvent(string messageType, string messageIcon, string messageBody, string reportPath)
        {
            // Raised only when at least one handler is attached. The method returns true in both
            // cases.
            if (AgentNotificationEvent != null)
            {
                AgentNotificationEvent(this, new AgentNotificationEventArgs(messageType, messageIcon, messageBody, reportPath));
            }
            return true;
        }
        /// <summary>
        /// Process Exited handler attached by registerAgentProcess. It removes the process's
        /// mapping, aborts and drops its cached proxy, then sets the agent's reset event, releasing
        /// any checkAndStart waiting to launch a replacement.
        /// </summary>
        private void OnAgentExited(object sender, EventArgs e)
        {
            Process p = sender as Process;
            _log.DebugFormat("Exited Agent Process PID-{0}", p.Id);
            lock (_adminProxyLock)
            {
                // An empty map, as after StopAllServices, makes exit callbacks do nothing.
                if (p != null && _processIdAgenIdDict.Count > 0)
                {
                    int pid = p.Id;
                    string agentId;
                    _processIdAgenIdDict.TryGetValue(pid, out agentId);
                    if (agentId != null)
                    {
                        _processIdAgenIdDict.Remove(pid);
                        AdminServiceProxy agentProxy;
                        _agenIdProxyDict.TryGetValue(agentId, out agentProxy);
                        if (agentProxy != null)
                        {
                            // Abort rather than Close, because the process behind the channel has
                            // already exited.
                            agentProxy.Abort();
                            _agenIdProxyDict.Remove(agentId);
                        }
                        ManualResetEvent miEvent;
                        _agenIdRunninEventDict.TryGetValue(agentId, out miEvent);
                        if (miEvent != null)
                        {
                            // Left set so later waits for this key return at once until the next
                            // registration resets it.
                            miEvent.Set();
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

        #endregion

        #region Agent Methods
        /// <summary>
        /// Uses the same string as both the cache key and the endpoint address.
        /// </summary>
        private AdminServiceProxy getAdminServiceProxy(string agentId)
        {
            return getAdminServiceProxy(agentId, agentId);
        }

        /// <summary>
        /// Returns the cached proxy for agentId if it still answers a ping. Otherwise it creates
        /// one against adminUrl and caches it under agentId. It returns null if creation fails.
        /// </summary>
        private AdminServiceProxy getAdminServiceProxy(string agentId, string adminUrl)
        {
            _log.DebugFormat("Trying to get an Admin Proxy for {0}", agentId);
            AdminServiceProxy agentProxy;
            lock (_adminProxyLock)
            {
                // The cache is keyed only by agentId, so once a proxy exists adminUrl is ignored
                // for that key.
                if (_agenIdProxyDict.TryGetValue(agentId, out agentProxy))
                {
                    try
                    {
                        ErrorType testReslut = agentProxy.Ping();
                        // A non-OK ping result only logs. The cached proxy is still returned, and
                        // only a CommunicationException causes it to be replaced.
                        if (testReslut != ErrorType.OK)
                        {
                            _log.WarnFormat("Error retrieving AdminProxy");
                        }
                        return agentProxy;
                    }
                    catch (CommunicationException)
                    {

                        // The faulted proxy is aborted and removed before a new one is created, so
                        // the Add below does not find a duplicate key.
                        _log.WarnFormat("Agent ver. {0} is in Faulted State", agentId);
                        agentProxy.Abort();
                        _agenIdProxyDict.Remove(agentId);
                    }
                }

                // On failure nothing is cached, so the next call tries again to create a proxy.
                if (createAdminServiceProxy(adminUrl, out agentProxy) == ErrorType.OK)
                {
                    _agenIdProxyDict.Add(agentId, agentProxy);
                    return agentProxy;
                }
                _log.ErrorFormat("Unable to get Admin Service: {0}", ErrorType.E_UNABLE_TO_GET_AGENT_ADMIN_ADDRESS);
                return null;
            }
        }


        /// <summary>
        /// Shuts down the cached agent for serverUrl, if any, before a new build is installed. With
        /// no cached proxy, nothing happens.
        /// </summary>
        private void closeExistingAgents(string serverUrl)
        {
            _log.Debug("Checking for existing running agents, as server may have been updated.");
            AdminServiceProxy agentProxy;
            string adminUrl = CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrl(serverUrl);
            lock (_adminProxyLock)
            {
                _agenIdProxyDict.TryGetValue(adminUrl, out agentProxy);
                if (agentProxy != null)
                {
                    try
                    {
                        // Close runs only after a successful ShutDown. Any CommunicationException
                        // from either call falls through to the fresh-proxy path.
                        agentProxy.ShutDown(zeroInterfaceVersion);
                        agentProxy.Close();
                    }
                    catch (CommunicationException)
                    {
                        _log.Debug("Existing AdminProxy faulted! Creating new proxy to shutdown agent.");
                        agentProxy.Abort();
                        AdminServiceProxy adminServiceProxy;
                        // Reads the endpoint address of the aborted proxy to rebuild a channel to
                        // the same agent.
                        if (createAdminServiceProxy(agentProxy.Endpoint.Address.ToString(), out adminServiceProxy) == ErrorType.OK)
                        {
                            adminServiceProxy.ShutDown(zeroInterfaceVersion);
                            adminServiceProxy.Close();
                        }
                        else
                        {
                            adminServiceProxy.Abort();
                        }
                    }
                    finally
                    {
                        // Runs whether shutdown succeeded or not, so the cache never keeps a
                        // closed or aborted proxy for this server.
                        _agenIdProxyDict.Remove(adminUrl);
                    }
                }
            }
        }

        #endregion


        #region Lunch Exec
        /// <summary>
        /// Name-based counterpart of the interface-version checkAndStart. It passes the build
        /// label, admin URL, port and server URL to the agent, then asks it to start the named app
        /// service.
        /// </summary>
        private StartResult checkAndStart(AgentInfo agentInfo, string appToStart)
        {
            string installPath;
            if (!isInstalled(agentInfo.BuildLabel, out installPath))
            {
                try // Download and Install
                {
                    closeExistingAgents(agentInfo.ServerUrl);
                    downloadAndInstall(agentInfo.DownloadUrl, installPath);
                }
                catch (Exception ex)
                {
                    _log.Error("Download and Install Issue", ex);
                    return new StartResult(new ErrorInfo(ErrorType.E_UNABLE_TO_DOWNLOAD_AND_INSTALL_AGENT.ToString(), ex.Message));
                }
            }
            string excutablePath = string.Format("{0}{1}{2}{1}{3}.exe",
                _agentInstallLocationFolder, Path.DirectorySeparatorChar, agentInfo.BuildLabel, MAIN_EXEC);
            _log.DebugFormat("Will Execute: {0}", excutablePath);

            // The Arguments assignment below replaces installPath given here, so only the switches
            // reach the agent.
            var startInfo = new ProcessStartInfo(excutablePath, installPath)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };
            startInfo.Arguments = string.Format("/av:{0} /id:{1} /port:{2} /server:{3}",
                agentInfo.BuildLabel, CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl),
                CommonUtil.OBVITECUrlBuilder.Port, agentInfo.ServerUrl);

            try // Start Agent
            {
                string adminUrl = CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);

                #region Only Needed if the we are using an existing autoResetWaithandle
                ManualResetEvent miEvent;
                lock (_adminProxyLock)
                {
                    _agenIdRunninEventDict.TryGetValue(adminUrl, out miEvent);
                }
                #endregion
                if (miEvent != null)
                {
                    if (!miEvent.WaitOne(TimeSpan.FromSeconds(30)))
                    {
                        _log.Debug("Timed out waiting for Agent start manual reset event");
                    }
                }

                // Start Process
                Process p = Process.Start(startInfo);
                _log.DebugFormat("Started Agent Process PID-{0}", p.Id);
                // Wait for Agent to Start
                _log.Debug("Waiting for the Agent Start to Complete ...");
                // Unlike the interface-version path, this event name is built from the server's
                // admin URL, the same string the agent receives through "/id:".
                string globalEventName = @"Local\" + CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrl(agentInfo.ServerUrl);
                using (EventWaitHandle wh = new EventWaitHandle(false, EventResetMode.AutoReset, globalEventName))
                {
                    if (wh.WaitOne(TimeSpan.FromSeconds(10)))
                    {
                        _log.Debug("Waiting Is Complete ...");
                    }
                    else
                    {
                        _log.Debug("Timed out on waiting for Agent to signal start of AdminService ...");
                    }
                }
                // The process is registered under the admin URL, the same key used for its proxy
                // and reset event.
                registerAgentProcess(p, adminUrl);
                // Start App
                AdminServiceProxy agentProxy = getAdminServiceProxy(adminUrl);
                // A null proxy skips the app start and falls through to the "Admin Service
                // Problem" result.
                if (agentProxy != null)
                {
                    ServiceInfo serviceInfo;
                    ErrorType err = agentProxy.StartAppService(appToStart,
                        agentInfo.ServerUrl, CommonUtil.OBVITECUrlBuilder.Port, out serviceInfo);
                    if (err == ErrorType.OK)
                    {
                        return new StartResult(serviceInfo.ServiceUrl, serviceInfo.ServiceVersion);
                    }
                    else
                    {
                        return new StartResult(new ErrorInfo(err.ToString(), string.Empty));
                    }
                }
                return new StartResult(new ErrorInfo(ErrorType.E_UNABLE_TO_GET_AGENT_ADMIN_ADDRESS.ToString(), "Admin Service Problem"));
            }
            catch (Exception ex)
            {
                _log.Error("Unable to Start the Agent", ex);
                return new StartResult(new ErrorInfo(ErrorType.E_UNABLE_TO_GET_AGENT_ADMIN_ADDRESS.ToString(), ex.Message));
            }
        }

        /// <summary>
        /// Records a launched agent so its exit can be handled. The pid is mapped to the key, and
        /// the key's reset event is reset, or created unset, to mark it as running.
        /// </summary>
        private void registerAgentProcess(Process p, string agentId)
        {
            lock (_adminProxyLock)
            {
                // Dictionary.Add throws if this pid is already registered. In both callers the
                // exception is caught and reported as an admin address error.
                _processIdAgenIdDict.Add(p.Id, agentId);
                // Exited is raised only when EnableRaisingEvents is true, so OnAgentExited would
                // never run without this line.
                p.EnableRaisingEvents = true;
                p.Exited += OnAgentExited;

                ManualResetEvent miEvent;
                _agenIdRunninEventDict.TryGetValue(agentId, out miEvent);

                // Reusing an existing event keeps any waiter handles valid. Reset makes later
                // waits block until this new process exits.
                if (miEvent != null)
                {
                    miEvent.Reset();
                }
                else
                {
                    miEvent = new ManualResetEvent(false);
                    _agenIdRunninEventDict.Add(agentId, miEvent);
                }
            }
        }

        /// <summary>
        /// Creates a proxy for the given address and treats it as usable when Ping does not throw.
        /// The proxy is always assigned, even on failure, so callers can Abort it.
        /// </summary>
        private static ErrorType createAdminServiceProxy(string agentId, out AdminServiceProxy adminServiceProxy)
        {
            adminServiceProxy = new AdminServiceProxy(agentId);
            try
            {
                // The ping's ErrorType is not checked; only an exception leads to the failure
                // code.
                ErrorType err = adminServiceProxy.Ping();
                return ErrorType.OK;
            }
            catch (Exception ex)
            {
                _log.Warn("Unable to Ping Admin Service", ex);
                return ErrorType.E_UNABLE_TO_GET_AGENT_ADMIN_ADDRESS;
            }
        }
        #endregion

        #region Download and Install
        /// <summary>
        /// Downloads the installer to a uniquely named temporary .msi file and runs it with the
        /// target folder set to installPath, blocking until it exits. Download errors propagate to
        /// the caller. Errors starting or running the installer are only logged, after which
        /// checkAndStart goes on to launch the executable.
        /// </summary>
        private void downloadAndInstall(string downloadUrl, string installPath)
        {
            Guid randomeId = Guid.NewGuid();
            // A new GUID per call keeps concurrent or repeated downloads from overwriting each
            // other.
            string tempMsiPath = Path.Combine(Path.GetTempPath(), string.Format("{0}.msi",randomeId));
            _log.DebugFormat("Download File from \"{0}\" into \"{1}\" .......\n\n", downloadUrl, tempMsiPath);
            _webClient.DownloadFile(downloadUrl, tempMsiPath);

            // Windows Installer property syntax: "/qb" requests basic UI, and TARGETDIR is quoted
            // so folders with spaces stay one argument.
            string argument = string.Format("/qb TARGETDIR=\"{0}\"",installPath);
         
            var startInfo = new ProcessStartInfo(tempMsiPath, argument)
            {
              
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                
              
            };

            try
            {
                // WaitForExit ensures the files are in place before the caller builds and launches
                // the executable path.
                using (var p = Process.Start(startInfo))
                {
                    p.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                _log.Error("Install Issue ", ex);
            }

        }
        #endregion

        #region Utility
        /// <summary>
        /// A build counts as installed only when MAIN_EXEC.exe exists in its label's subfolder.
        /// installPath is returned either way so the installer can target it.
        /// </summary>
        private static bool isInstalled(string ver, out string installPath)
        {
            // Example: root "C:\A" and label "b42" give "C:\A\b42", and the file checked is
            // "C:\A\b42\" plus MAIN_EXEC plus ".exe".
            installPath = string.Format("{0}{1}{2}", _agentInstallLocationFolder, Path.DirectorySeparatorChar, ver);
            return File.Exists(string.Format("{0}{1}{2}.exe", installPath, Path.DirectorySeparatorChar, MAIN_EXEC));
        }

        /// <summary>
        /// Reads the server's setup XML and builds the agent and client manager descriptions from
        /// it. A missing required node or an unparsable version throws, and both StartService
        /// overloads turn that into an error result.
        /// </summary>
        private void getAgentAndClientMgrInfo(string url, int parentPID,
            out AgentInfo agentInfo, out ClientManagerInfo clientMgrInfo)
        {
            string xmlUrl = string.Format("{0}{1}{2}", url, (url.EndsWith("/") ? string.Empty : "/"), @"Downloads/ProductPointServiceSetup.xml");

            // This sets a process-wide callback. It accepts a server certificate only when there
            // are no SSL policy errors, and it applies to every HTTPS request made through
            // ServicePointManager afterwards.
            ServicePointManager.ServerCertificateValidationCallback = delegate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors)
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            };
            using (Stream xmlStream = _webClient.OpenRead(xmlUrl))
            {

                XPathDocument document = new XPathDocument(xmlStream);

                XPathNavigator navigator = document.CreateNavigator();

                // A missing node makes SelectSingleNode return null and this line throw, so
                // PPSDownload, PPSReleaseVersion and PPSBuildLabel are all required.
                string downloadUrl = navigator.SelectSingleNode("//PPSDownload").InnerXml;
                if (!string.IsNullOrEmpty(downloadUrl))
                {
                    downloadUrl = string.Format("{0}/{1}", url, downloadUrl);
                }
                string productVersion = navigator.SelectSingleNode("//PPSReleaseVersion").InnerXml;
                Version version = new Version(productVersion);
                int interfaceVersion = version.Major;
                string buildLabel = navigator.SelectSingleNode("//PPSBuildLabel").InnerXml;
                // In dev mode the server's label is replaced, so agents are found and launched
                // from the local build folder instead.
                if (_isDevEnv)
                {
                    buildLabel = _devBuildLabel;
                }

                Guid sessionId = Guid.Empty;
                agentInfo = new AgentInfo(url, downloadUrl, productVersion, interfaceVersion, buildLabel, sessionId, parentPID);

                // The client manager nodes are optional. Defaults are version 1.0.0 and a download
                // path with a culture placeholder.
                XPathNavigator node = navigator.SelectSingleNode("//PPSCMgrVersion");
                string clientMgrVer = (node != null) ? node.InnerXml : "1.0.0";

                node = navigator.SelectSingleNode("//PPSCMgrDownload");
                string clientMgrDownload = (node != null) ? node.InnerXml : "/Downloads/ProductPointClientManager-[culture].msi";
                if (!string.IsNullOrEmpty(clientMgrDownload))
                {
                    clientMgrDownload = string.Format("{0}/{1}", url, clientMgrDownload);
                }
                
                // [culture] is for potential multiple language Client Installers.
                clientMgrDownload = clientMgrDownload.Replace("[culture]", System.Windows.Forms.Application.CurrentCulture.Name);
                // The placeholder is replaced with the current UI culture name, e.g. "en-US",
                // before the version string is parsed.
                clientMgrInfo = new ClientManagerInfo(new Version(clientMgrVer), clientMgrDownload);
            }
        }

        /// <summary>
        /// Lets the update singleton check the client manager version, except in dev mode. TryEnter
        /// skips the check instead of waiting when another thread is already running it.
        /// </summary>
        private void checkClientManagerUpdate(ClientManagerInfo clientManagerInfo)
        {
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
        /// Name-based counterpart of the interface-version getRunningStatus. A matching process
        /// with a reachable proxy is asked whether the named app service runs, and the agent's
        /// serviceInfo is returned through the out parameter.
        /// </summary>
        private RunningStatus getRunningStatus(string ver, string serverUrl, string appName, out ServiceInfo serviceInfo)
        {

            Process[] localByName = Process.GetProcessesByName(MAIN_EXEC);
            foreach (Process pp in localByName)
            {
                ProcessModule pM = pp.MainModule;
                // The same folder-suffix match as the interface-version check. The admin proxy
                // here is found by server URL rather than by build label.
                if (Path.GetDirectoryName(pM.FileName).EndsWith(ver))
                {
                    string adminUrl = CommonUtil.OBVITECUrlBuilder.GetAdminServiceUrl(serverUrl);
                    AdminServiceProxy agentPoxy = getAdminServiceProxy(adminUrl);
                    if (agentPoxy != null)
                    {
                        // True means Running with serviceInfo filled. False means the agent is up
                        // but the app is not, and SetupAgent then starts it.
                        if (agentPoxy.IsAppServiceRunning(appName, out serviceInfo))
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
            // Assigned only on this path. The Running and InterfaceNotRunning returns rely on
            // IsAppServiceRunning having set it.
            serviceInfo = null;
            return RunningStatus.NotRunning;
        }
        #endregion
    }
}
