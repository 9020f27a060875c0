/*
 * Event arguments carrying an audit result together with the server it came from.
 */
namespace InternalInterface.Events
{
	public class OnAuditResult : IEventArgs
	{
		public OnAuditResult(IPDMServerInfo s, IAuditInfo a)
		{
			srvInfo = s;
			auditInfo = a;
		}

		public readonly IPDMServerInfo srvInfo;
		public readonly IAuditInfo auditInfo;
	}
}
