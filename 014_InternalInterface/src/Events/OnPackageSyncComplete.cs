/*
 * Event arguments reporting a completed package sync: result, disposition, package ID, server,
 * application, audit info and error status.
 */
using System;

namespace InternalInterface.Events
{
	public class OnPackageSyncComplete: IEventArgs
	{
		public readonly Guid id;

		public readonly IPDMServerInfo srvInfo;

		public readonly IPDMAuthoringAppInfo appInfo;

		public readonly SyncResult syncResult;

		public readonly PackageDisposition packageDisposition;

        public readonly IAuditInfo auditInfo;

		public readonly IErrorStatus errorStatus;

        /// <summary>
        /// The parameters come in a different order from the fields: result, disposition, ID,
        /// server, application, audit, error.
        /// </summary>
        public OnPackageSyncComplete(SyncResult r, PackageDisposition d, Guid i,
			IPDMServerInfo s, IPDMAuthoringAppInfo a, IAuditInfo u, IErrorStatus e)
		{
            syncResult = r;
            packageDisposition = d;
			id = i;
			srvInfo = s;
			appInfo = a;
            auditInfo = u;
			errorStatus = e;
		}
	}
}
