/*
 * Event arguments naming the server session whose information is invalidated.
 */
namespace InternalInterface.Events
{
	public class OnInfoInvalidate : IEventArgs
	{
		public OnInfoInvalidate(ISrvSession s)
		{
			srvSession = s;
		}

		public readonly ISrvSession srvSession;
	}
}
