/*
 * Event arguments pairing a server with the exception raised while messaging with it.
 */
using System;

namespace InternalInterface.Events
{
	public class OnMessagingError : IEventArgs
	{
		public OnMessagingError(IPDMServerInfo s,Exception e)
		{
			srvInfo = s;
			exception = e;
		}

		public readonly IPDMServerInfo srvInfo;
		public readonly Exception exception;
	}
}
