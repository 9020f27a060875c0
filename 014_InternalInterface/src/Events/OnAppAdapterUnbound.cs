/*
 * Event arguments for an unbound app adapter, carrying its server, authoring application and user,
 * all fixed at construction.
 */
namespace InternalInterface.Events
{
	public class OnAppAdapterUnbound : IEventArgs
	{
		public OnAppAdapterUnbound(IPDMServerInfo s,IPDMAuthoringAppInfo a,IPDMUserInfo u)
		{
            serverInfo = s;
            appInfo = a;
            userInfo = u;
		}

		public readonly IPDMServerInfo serverInfo;
		public readonly IPDMAuthoringAppInfo appInfo;
		public readonly IPDMUserInfo userInfo;
	}
}
