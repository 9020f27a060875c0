/*
 * Event arguments pairing an exited process ID with the app adapters passed along with it.
 */
using System.Collections.Generic;

namespace InternalInterface.Events
{
	public class OnAppExited : IEventArgs
	{
		public OnAppExited(int p, List<IAppAdapter> a)
		{
			procID = p;
			adapters = a;
		}

		public readonly int procID;
		public readonly List<IAppAdapter> adapters;
	}
}
