/*
 * Client-side WCF proxy for the admin service over a named pipe. The constructor builds a
 * NetNamedPipeBinding and points it at the endpoint given as a URL string. Every method passes its
 * arguments unchanged to the channel and returns the channel's result, out parameters included. No
 * method catches anything, so channel faults and timeouts reach the caller as exceptions.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using InternalInterface;

namespace ProductPointService.Admin
{
    public class AdminServiceProxy : ClientBase<IAdminService>, IAdminService
    {
        private static readonly log4net.ILog _log = log4net.LogManager.GetLogger(typeof(AdminServiceProxy));

        /// <summary>
        /// urlStr must be an absolute URI, or the Uri constructor throws before any connection is
        /// attempted. All four timeouts are 300 minutes (five hours), so a slow call blocks its
        /// caller that long before it times out. The buffer and message size limits are the largest
        /// long and int values, so large buffered replies are not rejected for size. Creating the
        /// proxy does not open the pipe; ClientBase opens it on first use of Channel.
        /// </summary>
        public AdminServiceProxy(string urlStr)
            : base(new NetNamedPipeBinding
            {
                CloseTimeout = TimeSpan.FromMinutes(300)
            ,
                ReceiveTimeout = TimeSpan.FromMinutes(300)
            ,
                OpenTimeout = TimeSpan.FromMinutes(300)
            ,
                SendTimeout = TimeSpan.FromMinutes(300)
            ,
                TransferMode = TransferMode.Buffered
            ,
                HostNameComparisonMode = HostNameComparisonMode.StrongWildcard
            ,
                MaxBufferPoolSize = 9223372036854775807L
            ,
                MaxBufferSize = 2147483647
            ,
                MaxConnections = 16
            ,
                MaxReceivedMessageSize = 2147483647L
            ,
                TransactionFlow = false
            ,
                TransactionProtocol = System.ServiceModel.TransactionProtocol.OleTransactions
            }, new EndpointAddress(new Uri(urlStr)))
        {
        }
        public ErrorType CheckUrl(string url, out string confirmedUrl)
        {
            return Channel.CheckUrl(url, out confirmedUrl);
        }

        public ErrorType ServerInfo(string paramName, out string paramValue)
        {
            return Channel.ServerInfo(paramName, out paramValue);
        }

        /// <summary>
        /// No status comes back from this call, so only a thrown channel exception shows that it
        /// failed.
        /// </summary>
        public void ShutDown(int waitTime)
        {
            Channel.ShutDown(waitTime);
        }

        public ErrorType OpenModel(OpenModelInfo info, out string errInfo)
        {
            return Channel.OpenModel(info, out errInfo);
        }

        public bool IsInterfaceRunning(int ver)
        {
            return Channel.IsInterfaceRunning(ver);
        }

        public bool IsAppServiceRunning(string serviceName, out ServiceInfo serviceInfo)
        {
            return Channel.IsAppServiceRunning(serviceName, out serviceInfo);
        }

        public ErrorType StartService(int ver)
        {
            return Channel.StartService(ver);
        }

        public ErrorType StartAppService(string serviceName, string serverUrl, int mgrPort, out ServiceInfo serviceInfo)
        {
            return Channel.StartAppService(serviceName, serverUrl, mgrPort, out serviceInfo);
        }

        public ErrorType StartAppService2(AdminServiceParams serviceParams, out ServiceInfo serviceInfo)
        {
            return Channel.StartAppService2(serviceParams, out serviceInfo);
        }

        public ErrorType Ping()
        {
            return Channel.Ping();
        }

        public ErrorType ExecuteUniversalCommand(string command, List<UniversalDataContractIn> paramInList, out List<UniversalDataContractOut> valOutList)
        {
            return Channel.ExecuteUniversalCommand(command, paramInList, out valOutList);
        }

        public ErrorType SendMessage(string name, string info, string chownr, string chownreml, DateTime time, long csize)
        {
            return Channel.SendMessage(name, info, chownr, chownreml, time, csize);
        }
    }
}
