/*
 * Event arguments for pre-populating a browser view, holding the session, the folder path, the
 * filter and the open mode.
 */
namespace InternalInterface.Events
{
	public class OnPrePopulate : IEventArgs
	{
		public OnPrePopulate(ISrvSession s, ILocalName p, string f, PDMBrowserOpenMode m)
		{
			srvSession = s;
			path = p;
			filter = f;
			mode = m;
		}

		public readonly ISrvSession srvSession;
		public readonly ILocalName path;
		public readonly string filter;
		public readonly PDMBrowserOpenMode mode;
	}
}
