// Stand-in for the agent program (ProductPointServiceAgent.exe) that the Client Manager (018)
// installs and starts for each PDM server; the real agent is outside this project.
//
//   ProductPointServiceAgent.exe /av:<build label> /id:<admin address> /port:<Client Manager port> /server:<server url>
//   ProductPointServiceAgent.exe /iv:<interface version> /av:<build label>      (1.0 interface)
//
// It hosts IAdminService (014) at the admin address with the binding AdminServiceProxy uses,
// signals the named event the Client Manager waits on, answers from what it is given and exits on
// ShutDown. It serves no application itself: StartAppService hands back the address
// OBVITECUrlBuilder.GetAppServiceUrl gives for its build label.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using CommonUtil;
using InternalInterface;

namespace Agent
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class AdminService : IAdminService
    {
        // The interface this stand-in answers: 3, the one with StartAppService2.
        const int InterfaceVersion = 3;
        readonly string _buildLabel;
        readonly HashSet<int> _interfaces = new HashSet<int>();
        readonly HashSet<string> _appServices = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public AdminService(string buildLabel)
        {
            _buildLabel = buildLabel;
        }

        public ErrorType Ping()
        {
            return ErrorType.NoError;
        }

        public bool IsInterfaceRunning(int ver)
        {
            lock (_interfaces) return _interfaces.Contains(ver);
        }

        public ErrorType StartService(int ver)
        {
            lock (_interfaces) _interfaces.Add(ver);
            return ErrorType.NoError;
        }

        public ErrorType StartAppService(string serviceName, string serverUrl, int mgrPort, out ServiceInfo serviceInfo)
        {
            lock (_appServices) _appServices.Add(serviceName);
            serviceInfo = AppServiceInfo();
            Console.WriteLine("agent: app service {0} for {1}", serviceName, serverUrl);
            return ErrorType.NoError;
        }

        public ErrorType StartAppService2(AdminServiceParams serviceParams, out ServiceInfo serviceInfo)
        {
            return StartAppService((string)serviceParams[AdminServiceParamIndex.ServiceName], (string)serviceParams[AdminServiceParamIndex.ServerUrl], OBVITECUrlBuilder.Port, out serviceInfo);
        }

        public bool IsAppServiceRunning(string serviceName, out ServiceInfo serviceInfo)
        {
            lock (_appServices)
            {
                serviceInfo = _appServices.Contains(serviceName) ? AppServiceInfo() : null;
                return serviceInfo != null;
            }
        }

        // It opens nothing: a request that names a model succeeds, one without gets an error text.
        public ErrorType OpenModel(OpenModelInfo info, out string errInfo)
        {
            errInfo = string.IsNullOrEmpty(info.ModelName) ? "No model name" : string.Empty;
            Console.WriteLine("agent: open {0} ({1}, {2}) in {3}", info.ModelName, info.Config, info.PivId, info.ApplName);
            return errInfo.Length == 0 ? ErrorType.NoError : ErrorType.NotFound;
        }

        public ErrorType SendMessage(string name, string info, string chownr, string chownreml, DateTime time, long csize)
        {
            Console.WriteLine("agent: message {0}: {1} from {2} <{3}> at {4:s}, {5} bytes", name, info, chownr, chownreml, time, csize);
            return ErrorType.NoError;
        }

        public void ShutDown(int waitTime)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(waitTime);
                Environment.Exit(0);
            });
        }

        public ErrorType CheckUrl(string url, out string confirmedUrl)
        {
            confirmedUrl = null;
            return ErrorType.NotImplemented;
        }

        public ErrorType ServerInfo(string paramName, out string paramValue)
        {
            paramValue = null;
            return ErrorType.NotImplemented;
        }

        public ErrorType ExecuteUniversalCommand(string command, List<UniversalDataContractIn> paramInList, out List<UniversalDataContractOut> valOutList)
        {
            valOutList = null;
            return ErrorType.NotImplemented;
        }

        ServiceInfo AppServiceInfo()
        {
            return new ServiceInfo(OBVITECUrlBuilder.GetAppServiceUrl(_buildLabel, InterfaceVersion), InterfaceVersion.ToString());
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            Func<string, string> arg = name => args.Where(a => a.StartsWith("/" + name + ":")).Select(a => a.Substring(name.Length + 2)).FirstOrDefault();
            int port;
            OBVITECUrlBuilder.Port = int.TryParse(arg("port"), out port) ? port : 8989;
            var buildLabel = arg("av");
            var adminUrl = arg("id") ?? OBVITECUrlBuilder.GetAdminServiceUrlDep(buildLabel);
            Console.WriteLine("agent: {0}", string.Join(" ", args));

            var host = new ServiceHost(new AdminService(buildLabel));
            host.AddServiceEndpoint(typeof(IAdminService), new NetNamedPipeBinding
            {
                CloseTimeout = TimeSpan.FromMinutes(300),
                ReceiveTimeout = TimeSpan.FromMinutes(300),
                OpenTimeout = TimeSpan.FromMinutes(300),
                SendTimeout = TimeSpan.FromMinutes(300),
                TransferMode = TransferMode.Buffered,
                HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                MaxBufferPoolSize = 9223372036854775807L,
                MaxBufferSize = 2147483647,
                MaxConnections = 16,
                MaxReceivedMessageSize = 2147483647L,
                TransactionFlow = false,
                TransactionProtocol = TransactionProtocol.OleTransactions,
            }, adminUrl);
            host.Open();
            Console.WriteLine("agent: admin service at {0}", adminUrl);

            using (var ev = new EventWaitHandle(false, EventResetMode.AutoReset, @"Local\" + adminUrl))
            {
                ev.Set();
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
