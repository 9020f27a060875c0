/*
 * Event arguments holding the item infos whose status changed; the array is stored as passed.
 */
namespace InternalInterface.Events
{
	public class OnModelChangeStatus : IEventArgs
	{
		public OnModelChangeStatus(IItemInfo[] infos)
		{
			_infos = infos;
		}

		public readonly IItemInfo[] _infos;
	}
}
