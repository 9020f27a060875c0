/*
 * Event arguments for a failed sync, carrying the server and user involved.
 */
namespace InternalInterface.Events
{
	public class OnSyncFailed : IEventArgs
	{
		public OnSyncFailed(IPDMServerInfo s,IPDMUserInfo u)
		{
            serverInfo = s;
            userInfo = u;
		}

		public readonly IPDMServerInfo serverInfo;
		public readonly IPDMUserInfo userInfo;
	}
}
