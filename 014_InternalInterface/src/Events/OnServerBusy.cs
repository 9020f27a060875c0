/*
 * Event arguments reporting that a server has become busy or idle, according to the busy flag.
 */
namespace InternalInterface.Events
{
	public class OnServerBusy : IEventArgs
	{
		public OnServerBusy(IPDMServerInfo s, bool b)
		{
			srvInfo = s;
			busy = b;
		}

		public readonly IPDMServerInfo srvInfo;
		public readonly bool busy;
	}
}
