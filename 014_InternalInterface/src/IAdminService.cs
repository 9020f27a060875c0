/*
 * Declares the WCF contract for the admin endpoint: URL checks, server info queries, shutdown,
 * opening models, starting and probing services, ping, generic commands and messages. Most
 * operations report through an ErrorType return and pass results back in out parameters.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace InternalInterface
{
	/// <summary>
	/// SessionMode.Required needs a session-capable binding; a binding without sessions fails when
	/// the service is opened.
	/// </summary>
	[ServiceContract(SessionMode = SessionMode.Required)]
	public interface IAdminService
	{
		[OperationContract]
		ErrorType CheckUrl(string url, out string confirmedUrl);

		[OperationContract]
		ErrorType ServerInfo(string paramName, out string paramValue);

		/// <summary>
		/// Returns nothing, so a caller gets no error code back from a shutdown request.
		/// </summary>
		[OperationContract]
		void ShutDown(int waitTime);

		[OperationContract]
		ErrorType OpenModel(OpenModelInfo info, out string errInfo);

		[OperationContract]
		bool IsInterfaceRunning(int ver);

		[OperationContract]
		bool IsAppServiceRunning(string serviceName, out ServiceInfo serviceInfo);

		[OperationContract]
		ErrorType StartService(int ver);

		[OperationContract]
		ErrorType StartAppService(string serviceName, string serverUrl, int mgrPort, out ServiceInfo serviceInfo);

		/// <summary>
		/// StartAppService with its arguments passed as AdminServiceParams.
		/// </summary>
		[OperationContract]
		ErrorType StartAppService2(AdminServiceParams serviceParams, out ServiceInfo serviceInfo);

		[OperationContract]
		ErrorType Ping();

		/// <summary>
		/// Takes a command name with its parameters as lists of string wrappers, so new commands
		/// need no contract change.
		/// </summary>
		[OperationContract]
		ErrorType ExecuteUniversalCommand(string command, List<UniversalDataContractIn> paramInList, out List<UniversalDataContractOut> valOutList);

		[OperationContract]
		ErrorType SendMessage(string name, string info, string chownr, string chownreml, DateTime time, long csize);		
	}
}
