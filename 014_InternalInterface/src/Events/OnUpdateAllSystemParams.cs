/*
 * Event arguments carrying item infos and uploaded item infos for a system parameter update that
 * applies across applications.
 */
namespace InternalInterface.Events
{
	public class OnUpdateAllSystemParams : IEventArgs
	{
		public OnUpdateAllSystemParams(IItemInfo[] infos,IItemInfo[] uploadedInfos)
		{
            itemInfo = infos;
            uploadedInfo = uploadedInfos;
		}

		public readonly IItemInfo[] itemInfo;
        public readonly IItemInfo[] uploadedInfo;
	}
}
