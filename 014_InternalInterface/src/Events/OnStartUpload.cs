/*
 * Event arguments for the start of an upload: the package ID, the server, and the item infos being
 * sent.
 */
using System;

namespace InternalInterface.Events
{
	public class OnStartUpload : IEventArgs
	{
		public OnStartUpload(Guid i, IPDMServerInfo s, IItemInfo[] r)
		{
			id = i;
			srvInfo = s;
			syncPackage = r;
		}

		public readonly Guid id;
		public readonly IPDMServerInfo srvInfo;
		public readonly IItemInfo[] syncPackage;
	}
}
