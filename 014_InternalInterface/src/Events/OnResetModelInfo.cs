/*
 * Event arguments for a model info reset. bReset is writable and starts false.
 */
namespace InternalInterface.Events
{
	public class OnResetModelInfo : IEventArgs
	{
		public OnResetModelInfo(IPDMAuthoringAppInfo app)
		{
			appInfo = app;
		}

		public readonly IPDMAuthoringAppInfo appInfo;
		public bool bReset;
	}
}
