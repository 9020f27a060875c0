/*
 * Two-phase event arguments for startup; bSuccess starts true and can be cleared.
 */
namespace InternalInterface.Events
{
	public class OnStart : OnTwoPhase
	{
		public bool bSuccess = true;
	}
}
