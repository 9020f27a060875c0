/*
 * Event arguments for updating system parameters of a single authoring application, carrying that
 * application's item infos and uploaded item infos.
 */
namespace InternalInterface.Events
{
	public class OnUpdateSystemParams : IEventArgs
	{
		public OnUpdateSystemParams(IPDMAuthoringAppInfo app,IItemInfo[] infos,IItemInfo[] uploadedInfos)
		{
			appInfo = app;
            itemInfo = infos;
            uploadedInfo = uploadedInfos;
		}

		public readonly IPDMAuthoringAppInfo appInfo;
        public readonly IItemInfo[] itemInfo;
        public readonly IItemInfo[] uploadedInfo;
	}
}
