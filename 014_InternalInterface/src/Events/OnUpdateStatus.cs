/*
 * Event arguments naming the authoring application whose status is updated.
 */
namespace InternalInterface.Events
{
	public class OnUpdateStatus : IEventArgs
	{
		public OnUpdateStatus(IPDMAuthoringAppInfo app)
		{
			appInfo = app;
		}

		public readonly IPDMAuthoringAppInfo appInfo;
	}
}
