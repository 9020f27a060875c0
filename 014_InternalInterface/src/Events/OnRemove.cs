/*
 * Event arguments naming the event handler to be removed.
 */
namespace InternalInterface.Events
{
	public class OnRemove : IEventArgs
	{
		public OnRemove(IEventHandler h)
		{
			handler = h;
		}

		public readonly IEventHandler handler;
	}
}
