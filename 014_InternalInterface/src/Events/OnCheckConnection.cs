/*
 * Event arguments for a server connection check; comparing the old and current alive flags shows
 * whether the connection state changed.
 */
namespace InternalInterface.Events
{
	public class OnCheckConnection : IEventArgs
	{
		public OnCheckConnection(IPDMServerInfo s, bool bOld,bool bCurr)
		{
			serverInfo = s;
			bAliveOld = bOld;
			bAliveCurrent = bCurr;
		}

		public readonly IPDMServerInfo serverInfo;
		public readonly bool bAliveOld;
		public readonly bool bAliveCurrent;
	}
}
