/*
 * Event arguments for an application presence check. bAlive is writable and starts false.
 */
namespace InternalInterface.Events
{
	public class OnCheckPresence : IEventArgs
	{
		public OnCheckPresence(IPDMAuthoringAppInfo app, bool update)
		{
			appInfo = app;
			bUpdateStatus = update;
		}

		public readonly IPDMAuthoringAppInfo appInfo;
		public readonly bool bUpdateStatus;
        public bool bAlive;
	}
}
