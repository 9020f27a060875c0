/*
 * Two-phase event arguments reporting the end of a package synchronization: the package and its
 * ID, the server, the error status, the synced items, the missing dependencies and the audit info.
 */
using System;
using System.Collections.Generic;

namespace InternalInterface.Events
{
	public class OnEndSynchronization : OnTwoPhase
	{
        public OnEndSynchronization(ISyncPackage p, IPDMServerInfo s, IErrorStatus e, 
			List<IItemInfo> r, List<IItemInfo> m, IAuditInfo a)
		{
            package = p;
            // Reads p.ID, so a null package throws NullReferenceException here.
            id = p.ID;
			srvInfo = s;
			error = e;
			syncResult = r;
            missingDependencies = m;
            auditInfo = a;
		}
        public readonly IPDMServerInfo srvInfo;
        public readonly IPDMAuthoringAppInfo appInfo;
        public readonly List<IItemInfo> syncResult;
		public readonly List<IItemInfo> missingDependencies;
		public readonly IErrorStatus error;
		public readonly Guid id;
		public readonly ISyncPackage package;
		public readonly IAuditInfo auditInfo;
		/// <summary>
		/// A writable flag that stays false until a handler sets it.
		/// </summary>
		public bool unlocked;
	}
}
