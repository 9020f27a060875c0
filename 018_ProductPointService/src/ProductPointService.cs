/*
 * Declares the HTTP GET interface of a WCF web service. Each operation maps a URL path and query
 * string onto its method parameters through its UriTemplate, and the implementing class supplies
 * the behaviour. Also declares an internal four-state status enum for use within the assembly.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using System.Web;
using WCFCoreUtil;
using Valbeza.Nimbus.Core;

namespace ProductPointService
{
    [ServiceContract]
    public interface IServiceDispatcher
    {
        /// <summary>
        /// Returns a Stream with a bare body, so the bytes the implementation writes reach the
        /// client without a wrapper. The thirteen query variables bind by name to the string
        /// parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/?Check={checkUrl}&Authorize={authorizeUrl}&Type={type}&Version={verStr}&HomePage={homepage}&Url={urlStr}&ComID={comId}&PID={pidStr}&OpenModel={modelName}&AppName={appName}&ServerUrl={serverUrl}&Config={config}&PivId={pivId}", ResponseFormat = WebMessageFormat.Xml,
            BodyStyle = WebMessageBodyStyle.Bare)]
        System.IO.Stream ProcessRequest(string checkUrl, string authorizeUrl, string type, string verStr, string homepage, string urlStr, string comId, string pidStr, string modelName, string appName, string serverUrl, string config, string pivId);

        [WebGet(UriTemplate = "/OnStartComplete?Version={ver}&AppName={appName}&PID={pidStr}")]
        [OperationContract]
        string OnStartComplete(string ver, string appName, string pidStr);

        [WebGet(UriTemplate = "/Shutdown")]
        [OperationContract]
        string Shutdown();

        /// <summary>
        /// pid is an int, so WCF must convert the PID query text to an integer before the call. A
        /// value that does not parse fails the request instead of reaching the method.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/Service/Check?ServerUrl={serverUrl}&PID={pid}")]
        CheckResult CheckUrl(string serverUrl, int pid);

        [OperationContract]
        [WebGet(UriTemplate = "/Ping")]
        PingResult Ping();

        [WebGet(UriTemplate = "/Service/Start?Name={serviceName}&ServerUrl={serverUrl}&PID={pid}&ExecutablePath={ExecutablePath}&CommandLine={CommandLine}")]
        [OperationContract]
        StartResult StartService(string serviceName, string serverUrl, int pid, string ExecutablePath, string CommandLine);

        [WebGet(UriTemplate = "/Service/{appName}/OpenModel/?Name={modelName}&ServerUrl={serverUrl}&Config={config}&PivId={pivId}")]
        [OperationContract]
        System.IO.Stream OpenModel(string appName, string modelName, string serverUrl, string config, string pivId);

        /// <summary>
        /// chtm and csize are likewise converted from query text, to DateTime and long, before the
        /// method runs.
        /// </summary>
        [WebGet(UriTemplate = "/Message?ServerUrl={serverUrl}&ModelName={modelName}&Info={info}&ChangeOwner={chownr}&ChangeOwnerEmail={chownreml}&DateTime={chtm}&CntntSize={csize}")]
        [OperationContract]
        string Message(string serverUrl, string modelName, string info, string chownr, string chownreml, DateTime chtm, long csize);

        [OperationContract]
        [WebGet(UriTemplate = "/Notification/{messageType}/?Icon={messageIcon}&Body={messageBody}&ReportPath={reportPath}")]
        bool Notification(string messageType, string messageIcon, string messageBody, string reportPath);
    }

    /// <summary>
    /// Running is the first member, so an unassigned RunningStatus field reads as Running.
    /// </summary>
    internal enum RunningStatus { Running, NotRunning, InterfaceNotRunning, Faulted };
}
