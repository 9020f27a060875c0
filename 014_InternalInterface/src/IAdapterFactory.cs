/*
 * Contract for creating an app adapter bound to a session and an event manager.
 */
namespace InternalInterface
{
	public interface IAdapterFactory
	{
		ErrorType CreateAdapter(IAppSession appSession, IEventManager eventManager, out IAppAdapter adapter);
	}
}
