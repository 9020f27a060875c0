/*
 * Event arguments carrying a single idle step value, given at construction.
 */
namespace InternalInterface.Events
{
	public class OnIdle : IEventArgs
	{
		public OnIdle(long p)
		{
			idleStep = p;
		}

        public readonly long idleStep;
	}
}
