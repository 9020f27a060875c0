/*
 * Event arguments carrying an authoring application, a callback name, and that callback's
 * parameters as one string.
 */
namespace InternalInterface.Events
{
	public class OnNotifyCallBack : IEventArgs
	{
		public OnNotifyCallBack(IPDMAuthoringAppInfo app, string cb, string cbp)
		{
			appInfo = app;
			callBack = cb;
			callParams = cbp;
		}

		public readonly IPDMAuthoringAppInfo appInfo;
		public readonly string callBack;
		public readonly string callParams;
	}
}
