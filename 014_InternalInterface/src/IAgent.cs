/*
 * Declares the agent contract. It covers getting and releasing app adapters per server,
 * application, user and session, default item values by attribute index or by name, and access to
 * the event and service managers.
 */
namespace InternalInterface
{
	public interface IAgent
	{
		/// <summary>
		/// The caller supplies the factory along with the session details, and the adapter comes
		/// back through an out parameter next to an ErrorType.
		/// </summary>
		ErrorType GetAppAdapter(IPDMServerInfo serverInfo, IPDMAuthoringAppInfo appInfo, IPDMUserInfo userInfo, System.Guid sessionId, IAdapterFactory adapterFactory, out IAppAdapter adapter);

		// the sessionId must be set before calling this function:
		ErrorType FreeAppAdapter(IPDMServerInfo serverInfo, IPDMAuthoringAppInfo appInfo, IPDMUserInfo userInfo, System.Guid sessionId, IAppAdapter adapter);

		object GetDefaultItemValue(PDMAttrIndex idx);

		object GetDefaultItemValue(System.String attrName);

		IEventManager EventManager
		{
			get;
		}

		IServiceManager ServiceManager
		{
			get;
		}
	}
}
