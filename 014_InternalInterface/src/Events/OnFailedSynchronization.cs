/*
 * Two-phase event arguments for a failed synchronization, carrying the server, package, audit info
 * and error.
 */
namespace InternalInterface.Events
{
	public class OnFailedSynchronization : OnTwoPhase
	{
        public OnFailedSynchronization(IPDMServerInfo s, ISyncPackage p,
            IAuditInfo a, IErrorStatus e)
		{
			srvInfo = s;
			error = e;
			package = p;
			auditInfo = a;
		}
		public readonly IPDMServerInfo srvInfo;
		public readonly IErrorStatus error;
        public readonly ISyncPackage package;
        public readonly IAuditInfo auditInfo;
		/// <summary>
		/// Starts true, and handlers can clear it.
		/// </summary>
		public bool recover = true;
	}
}
