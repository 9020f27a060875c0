/*
 * Event arguments naming the server whose status should be updated.
 */
namespace InternalInterface.Events
{
	public class OnUpdateServerStatus : IEventArgs
	{
		public OnUpdateServerStatus(IPDMServerInfo serverInfo)
		{
			srvInfo = serverInfo;
		}

		public readonly IPDMServerInfo srvInfo;
	}
}
