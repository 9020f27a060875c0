/*
 * Implements the dispatcher's web operations as one shared instance that may run calls
 * concurrently, with every operation delegating to a single static ServiceManager. The main
 * request entry either opens a model (when a model name is given), starts an agent, or returns a
 * plain-text discovery reply. The other operations check a server URL, start a named service,
 * report the assembly version, relay messages and notifications, and raise shutdown. Incoming
 * server URLs go through ResolveUrl, which strips quotes, resolves the host through DNS and cuts
 * the URL down to scheme and authority; any parse error is written into a StringBuilder that
 * callers treat as failure. The data-contract types at the end carry a success flag plus either a
 * payload or an ErrorInfo back to clients.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Net;
using System.Text;
using System.IO;
using System.Reflection;

using InternalInterface;

using ProductPointService.Event;

using CommonUtil;

using System.Runtime.Serialization;

namespace ProductPointService
{
    /// <summary>
    /// Single instancing with Multiple concurrency means one object serves all requests in
    /// parallel, so any state added here must be thread-safe. Currently the only shared state is
    /// the static ServiceManager and the logger.
    /// </summary>
    [ServiceBehavior(ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple
     , InstanceContextMode = System.ServiceModel.InstanceContextMode.Single)]
    internal class ServiceDispatcherImpl : IServiceDispatcher
    {
        #region static
        private static readonly log4net.ILog _log = log4net.LogManager.GetLogger(typeof(ServiceDispatcherImpl));
        private static readonly ServiceManager _serviceManager = new ServiceManager();
        #endregion

        private const string OK = "OK";

        /// <summary>
        /// Has three outcomes. A comId that parses to a positive number starts the agent with that
        /// number as the interface version and returns the agent lines. With no comId, a check or
        /// authorize URL plus a positive verStr starts the agent with that version. Every other
        /// case falls through to the discovery reply. Non-numeric comId, verStr or pidStr makes
        /// int.Parse throw FormatException, which leaves this method.
        /// </summary>
        private Stream ProcessRequest(string checkUrl, string authorizeUrl, string type, string verStr, string homepage, string urlStr, string comId, string pidStr)
        {
            StringBuilder sb = new StringBuilder();

            // Stays empty when no branch resolves a URL; the discovery reply then has an empty Url
            // line and a HomePage line holding only the suffix.
            string correctedUrl = string.Empty;
            if (!string.IsNullOrEmpty(comId))
            {
                // checkUrl takes precedence; authorizeUrl is used only when checkUrl is null or
                // empty.
                string url = checkUrl;
                if (string.IsNullOrEmpty(url))
                {
                    url = authorizeUrl;
                }

                _log.DebugFormat("The Version Requested: {0} for Url: {1}", verStr, url);

                //CORRECT URL
                correctedUrl = ResolveUrl(url, sb);

                // Any error text from ResolveUrl is already in sb and becomes part of the reply. A
                // comId of zero or less skips the agent start and falls through to the discovery
                // reply.
                int iComId = int.Parse(comId);

                if (iComId > 0)
                {
                    int parentPID = 0;
                    if (!string.IsNullOrEmpty(pidStr))
                    {
                        // A missing pidStr leaves the parent process id at 0.
                        parentPID = int.Parse(pidStr);
                    }

                    //START AGENT
                    startAgent(correctedUrl, iComId, parentPID, sb);

                    WebOperationContext.Current.OutgoingResponse.ContentType = @"text/plain";

                    return new MemoryStream(Encoding.UTF8.GetBytes(sb.ToString()));
                }
            }
            else if ((!string.IsNullOrEmpty(checkUrl) && !string.IsNullOrEmpty(checkUrl))
                || (!string.IsNullOrEmpty(authorizeUrl) && !string.IsNullOrEmpty(authorizeUrl)))
            {
                string url = checkUrl;
                if (string.IsNullOrEmpty(url))
                {
                    url = authorizeUrl;
                }

                _log.DebugFormat("The Version Requested: {0} for Url: {1}", verStr, url);

                //CORRECT URL
                correctedUrl = ResolveUrl(url, sb);

                // A missing version, or one of zero or less, is handled as a ping: nothing is
                // started and the discovery reply is returned instead.
                if (!string.IsNullOrEmpty(verStr))
                {
                    int ver = int.Parse(verStr);
                    int parentPID = 0;
                    if (!string.IsNullOrEmpty(pidStr))
                    {
                        parentPID = int.Parse(pidStr);
                    }

                    if (ver > 0)
                    {
                        startAgent(correctedUrl, ver, parentPID, sb);
                        WebOperationContext.Current.OutgoingResponse.ContentType = @"text/plain";
                        return new MemoryStream(Encoding.UTF8.GetBytes(sb.ToString())); ;
                    }
                    else
                    {
                        _log.Info(@"Ping request Processing: NO services will be started");
                    }
                }
                else
                {
                    _log.Info(@"Ping request Processing: NO services will be started");
                }
           }

            //if there is no correct version, then I can just issue a URL
            sb.Append("Url").Append(":").AppendLine(correctedUrl);

            //ADD TYPE
            sb.Append("Type").Append(":").AppendLine("Nimbus");

            //ADD VERSION
            sb.Append("Version").Append(":").AppendLine("1.0.0.0");

            //ADD HOMEPAGE
            sb.Append("HomePage").Append(":").Append(correctedUrl).AppendLine("Products");

            WebOperationContext.Current.OutgoingResponse.ContentType = @"text/plain";

            return new MemoryStream(Encoding.UTF8.GetBytes(sb.ToString()));
        }

        #region IServiceDispatcher Members

        /// <summary>
        /// A non-empty modelName sends the whole request to OpenModel and ignores the agent
        /// parameters. Otherwise the model parameters are dropped and the private overload decides
        /// what to do.
        /// </summary>
        public Stream ProcessRequest(string checkUrl, string authorizeUrl, string type, string verStr, string homepage, string urlStr, string comId, string pidStr, string modelName, string appName, string serverUrl, string config, string pivId)
        {
            if (!string.IsNullOrEmpty(modelName))
            {
                return OpenModel(appName, modelName, serverUrl, config, pivId);
            }

            return ProcessRequest(checkUrl, authorizeUrl, type, verStr, homepage, urlStr, comId, pidStr);
        }

        public string Shutdown()
        {
            _log.Info("Sending Shutdown Event ...");
            // Only raises the form-close event and answers OK; whatever shutdown follows is done
            // by the event's handlers.
            EventManagerFactory.EventManager.SimulateFormClose();
            return OK;
        }

        /// <summary>
        /// Checks in this order: empty URL, no "://" separator, ResolveUrl failure, agent lookup
        /// exception, no agent found. Each failure returns a CheckResult with an error code. Only a
        /// found agent yields the corrected URL and its build label.
        /// </summary>
        public CheckResult CheckUrl(string serverUrlPar, int parentPID)
        {
            StringBuilder sb = new StringBuilder();

            if (string.IsNullOrEmpty(serverUrlPar))
            {
                return new CheckResult(
                    new ErrorInfo(ErrorType.Missing_Param_URL.ToString(), string.Empty));
            }
            else if (!serverUrlPar.Contains("://"))
            {
                return new CheckResult(
                    new ErrorInfo(ErrorType.Invalid_URL_Parameter.ToString()
                        , string.Format("Url {0} is not found", serverUrlPar)));
            }

            string correctedUrl = ResolveUrl(serverUrlPar, sb);

            // Text in sb means ResolveUrl caught an exception, and an empty result also counts as
            // unreachable. The sb text becomes the error detail.
            if (!string.IsNullOrEmpty(sb.ToString()) || string.IsNullOrEmpty(correctedUrl))
            {
                return new CheckResult(new ErrorInfo(ErrorType.Cannot_Reach_URL.ToString(), sb.ToString()));
            }

            AgentInfo ai;
            try
            {
                // Lookup exceptions are turned into COULD_NOT_DETERMINE_PID results, so the client
                // gets an error code instead of a service fault.
                ai = _serviceManager.GetAgentInfo(correctedUrl, parentPID);
            }
            catch (Exception ex)
            {
                _log.Error("Cat't get Agent Info", ex);
                return new CheckResult(new ErrorInfo(ErrorType.COULD_NOT_DETERMINE_PID.ToString(), ex.Message));
            }

            if (ai != null)
            {
                return new CheckResult(correctedUrl, ai.BuildLabel);
            }

            return new CheckResult(new ErrorInfo(ErrorType.Invalid_URL_Parameter.ToString()
                        , string.Format("Info for Url {0} was not found", serverUrlPar)));

        }

        public PingResult Ping()
        {
            // Always succeeds and reports this assembly's four-part version number.
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            return new PingResult(version);
        }

        public StartResult StartService(string serviceName, string serverUrlPar, int pid, string executablePath, string commandLine)
        {
            _log.DebugFormat("Got Request to start the {0} Service for Url [{1}] with ParentProcess {2}",
                            serviceName,
                            serverUrlPar,
                            pid);

            StringBuilder sb = new StringBuilder();

            string correctedUrl = ResolveUrl(serverUrlPar, sb);

            // Same failure test as in CheckUrl: recorded error text or an empty corrected URL
            // stops the start with Cannot_Reach_URL.
            if (!string.IsNullOrEmpty(sb.ToString()) || string.IsNullOrEmpty(correctedUrl))
            {
                return new StartResult(new ErrorInfo(ErrorType.Cannot_Reach_URL.ToString(), sb.ToString()));
            }

            // Null executablePath and commandLine are passed on as empty strings.
            return _serviceManager.StartService(serviceName, correctedUrl, pid, executablePath ?? string.Empty, commandLine ?? string.Empty);
        }

        public string OnStartComplete(string ver, string appName, string pidStr)
        {
            _log.Debug("Processing OnService Start ...");
            // Hands the reported version, stamped with the current local time, to the
            // ServiceManager's start handler, and answers OK unless that handler throws.
            _serviceManager.OnServiceStart(this, new ServiceStartEventArgs(DateTime.Now, 0, ver));
            return OK;
        }

        public System.IO.Stream OpenModel(string appName, string modelName, string serverUrl, string config, string pivId)
        {
            _log.DebugFormat("OpenModel Request: [ModelName: {0}] [ServerUrl: {1}] [AppName: {2}] [Config: {3}] [PivId: {4}]", modelName, serverUrl, appName, config, pivId);
            OpenConfig eConfig;
            try
            {
                // Enum.Parse is case-sensitive here and throws on null, empty or unknown names.
                // Every such case is answered in plain text with Invalid_OpenModel_Args.
                eConfig = (OpenConfig)Enum.Parse(typeof(OpenConfig), config);
            }
            catch (Exception ex)
            {
                _log.Error("Unable to parse parameter: Config ", ex);
                WebOperationContext.Current.OutgoingResponse.ContentType = @"text/plain";
                return new MemoryStream(Encoding.UTF8.GetBytes(ErrorType.Invalid_OpenModel_Args.ToString()));
            }

            // pivId is parsed only for the two PIVIEW configs; for any other config it is ignored
            // and 0 is passed on.
            long pividLong = 0;
            if (OpenConfig.PIVIEW == eConfig
                || OpenConfig.PIVIEW_WITHOUT_PART == eConfig)
            {
                try
                {
                    pividLong = long.Parse(pivId);
                }
                catch (Exception ex)
                {
                    _log.Error("Unable to parse parameter: PivId ", ex);
                    WebOperationContext.Current.OutgoingResponse.ContentType = @"text/plain";

                    return new MemoryStream(Encoding.UTF8.GetBytes(ErrorType.Invalid_OpenModel_Args.ToString()));
                }
            }

            // Decodes repeatedly until no '%' remains or a decode changes nothing, which unwraps
            // double encoding: %2520 becomes %20, then a space. The equality break ends the loop
            // on a '%' that does not form a valid escape. UrlDecode also turns '+' into a space.
            string builtModelName = modelName;

            // WPS URLs should be URL encoded
            while (builtModelName.Contains("%"))
            {
                string decodedModelName = System.Web.HttpUtility.UrlDecode(builtModelName);
                if (decodedModelName == builtModelName)
                {
                    break;
                }
                builtModelName = decodedModelName;
            }

            // A null or empty return means success; any other string is the error text and is sent
            // back as plain text.
            string error = _serviceManager.OpenModel(new OpenModelInfo(appName,
                                                    builtModelName,
                                                    serverUrl,
                                                    pividLong,
                                                    eConfig,
                                                    0));

            _log.DebugFormat(@"_serviceManager.OpenModel returned : {0}", error);
            if (string.IsNullOrEmpty(error))
            {
                WebOperationContext.Current.OutgoingResponse.ContentType = @"image/gif";

                // On success the reply is an embedded GIF. GetManifestResourceStream returns null
                // if no embedded resource has this exact name.
                return Assembly.GetExecutingAssembly().GetManifestResourceStream("ProductPointService.Resources.OpenBrowserSuccess.gif");
            }

            WebOperationContext.Current.OutgoingResponse.ContentType = @"text/plain";

            return new MemoryStream(Encoding.UTF8.GetBytes(error));
        }

        public string Message(string serverUrl, string modelName, string info, string chownr, string chownreml, DateTime chtm, long csize)
        {
            // Whatever the ServiceManager returns is sent back as its ToString text.
            return _serviceManager.OnMessage(serverUrl, modelName, info, chownr, chownreml, chtm, csize).ToString();
        }

        public bool Notification(string messageType, string messageIcon, string messageBody, string reportPath)
        {
            _log.DebugFormat("Notification: [MessageType: {0}] [MessageIcon: {1}] [MessageBody: {2}] [ReportPath: {3}]", messageType, messageIcon, messageBody, reportPath);
            // Always answers true. The four strings go to the ServiceManager's notification event
            // without any checks.
            _serviceManager.RaiseAgentNotificationEvent(messageType, messageIcon, messageBody, reportPath);

            return true;
        }

        #endregion

        #region private help methods

        /// <summary>
        /// Writes into sb instead of returning a value. It appends an Error line when the start
        /// fails, and Version and ComID lines whenever agent info comes back, so both kinds of line
        /// can appear in one reply, for example Error:X followed by Version:label and ComID:3.
        /// </summary>
        private void startAgent(string correctedUrl, int interfaceVersion, int parentPID, StringBuilder sb)
        {
            AgentInfo agentInfo;
            InternalInterface.ErrorType errType = _serviceManager.StartService(correctedUrl, interfaceVersion, parentPID, out agentInfo);

            if (errType != ErrorType.NoError)
            {
                sb.AppendLine(string.Format(@"Error:{0}", errType));
                _log.ErrorFormat(@"Error Starting Agent: {0}", errType);
            }

            if (agentInfo != null)
            {
                sb.AppendLine(string.Format(@"Version:{0}", agentInfo.BuildLabel));
                sb.AppendLine(string.Format(@"ComID:{0}", agentInfo.InterfaceVersion));
            }
        }

        /// <summary>
        /// On entry the serverUrl is valid. The extra code required to trim away pre/post characters
        /// to the URL inserted by Windows. For example, if one clicks on the URL:
        /// http://some_machine/ProductPointServer/processReuest
        /// Windows will add control character to the location adding [ ]
        /// ["http://some_machine/ProductPointServer/processReuest"]
        /// This obviously invalidates the URI. Also, some of this may be due to other code - such as the UI sending
        /// an invalid URL. So the code below checks for an inform:
        /// "http://some_machine/ProductPointServer/processReuest"
        /// If so, it strips away pre/post char '"'
        /// In any case, if it encounters a Client URI it will return http://some_machine/
        /// NOTE: The above "URL" may not be enough to determine the host machine, and would need the Host Port info as well.
        /// </summary>
        /// <param name="serverURL"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        public static string ResolveUrl(string serverURL, StringBuilder sb)
        {
            string newServerURL;

            string[] splitStrings = serverURL.ToLower().Split('"');

            if (splitStrings.Length > 2)
            {
                newServerURL = splitStrings[1];
            }
            else
            {
                newServerURL = serverURL;
            }

            if (!string.IsNullOrEmpty(newServerURL))
            {
                try
                {
                    // new Uri throws on relative or malformed input. The catch writes
                    // Error:<message> into sb, which callers treat as failure, and the string is
                    // returned unchanged.
                    var uri = new Uri(newServerURL);

                    // A URI whose original string is not well formed is neither resolved nor
                    // trimmed, and no error is recorded, so the input comes back as it is.
                    if (uri.IsWellFormedOriginalString())
                    {
                        string host = uri.DnsSafeHost;

                        //Resolve hostname
                        try
                        {
                            // If the DNS lookup fails, only a warning is logged and the given host
                            // is kept. If the resolved name differs, for example myhost resolving
                            // to myhost.example.com, the resolved name replaces the host.
                            var hostInfo = Dns.GetHostEntry(host);

                            var uriBuilder = new UriBuilder(uri);
                            if (!String.Equals(host, hostInfo.HostName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                //use resolved url
                                uriBuilder.Host = hostInfo.HostName;
                                uri = uriBuilder.Uri;
                            }
                        }
                        catch (Exception ex)
                        {
                            _log.WarnFormat("Unable to resolve Host: {0}, {1}", host, ex.Message);
                        }

                        newServerURL = string.Format(@"{0}://{1}/", uri.Scheme, uri.Authority);
                    }
                }
                catch (Exception ex)
                {
                    sb.Append("Error:").AppendLine(ex.Message);
                    _log.Error(ex);
                }
            }

            return newServerURL;
        }

        #endregion
    }

    /// <summary>
    /// Each result type has a success constructor that sets IsSuccess true along with its payload,
    /// and an error constructor that sets it false and fills only ErrorInfo, leaving the payload
    /// fields null.
    /// </summary>
    [DataContract]
    public class StartResult
    {
        [DataMember]
        public bool IsSuccess;

        [DataMember]
        public string ServiceUrl;

        [DataMember]
        public string ServiceVersion;

        [DataMember]
        public ErrorInfo ErrorInfo;

        public StartResult(string serviceUrl, string serviceVersion)
        {
            IsSuccess = true;
            ServiceUrl = serviceUrl;
            ServiceVersion = serviceVersion;
        }

        public StartResult(ErrorInfo errorInfo)
        {
            IsSuccess = false;
            ErrorInfo = errorInfo;
        }
    }

    [DataContract]
    public class PingResult
    {
        [DataMember]
        public bool IsSuccess;

        [DataMember]
        public string ServiceVersion;

        [DataMember]
        public ErrorInfo ErrorInfo;

        public PingResult(string serviceVersion)
        {
            IsSuccess = true;
            ServiceVersion = serviceVersion;
        }

        public PingResult(ErrorInfo errorInfo)
        {
            IsSuccess = false;
            ErrorInfo = errorInfo;
        }
    }

    /// <summary>
    /// The callers above fill ErrorCode with an ErrorType name as text, and ErrorDetail with free
    /// text that may be empty.
    /// </summary>
    [DataContract]
    public class ErrorInfo
    {
        [DataMember]
        public string ErrorCode;

        [DataMember]
        public string ErrorDetail;

        public ErrorInfo(string errorCode, string errorDetail)
        {
            ErrorCode = errorCode;
            ErrorDetail = errorDetail;
        }
    }
}
