/*
 * Event arguments with no data; the type of the event is the whole message.
 */
namespace InternalInterface.Events
{
	public class OnCleanCache : IEventArgs
	{
		public OnCleanCache()
		{
		}
	}
}
