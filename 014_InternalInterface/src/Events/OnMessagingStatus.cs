/*
 * Event arguments naming the server whose messaging status is being reported.
 */
namespace InternalInterface.Events
{
	public class OnMessagingStatus : IEventArgs
	{
		public OnMessagingStatus(IPDMServerInfo s)
		{
			srvInfo = s;
		}

		public readonly IPDMServerInfo srvInfo;
	}
}
