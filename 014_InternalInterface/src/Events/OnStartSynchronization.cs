/*
 * Event arguments for the start of a synchronization: the package ID, the server, and the bNow
 * flag.
 */
using System;

namespace InternalInterface.Events
{
	public class OnStartSynchronization : IEventArgs
	{
		public OnStartSynchronization(Guid i, IPDMServerInfo s, bool b)
		{
			id = i;
			srvInfo = s;
			bNow = b;
		}

		public readonly Guid id;
		public readonly IPDMServerInfo srvInfo;
		public readonly bool bNow;
	}
}
