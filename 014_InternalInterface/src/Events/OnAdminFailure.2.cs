namespace InternalInterface.Events
{
	/// <summary>
	/// Two-phase event for an admin failure that carries no data.
	/// </summary>
	public class OnAdminFailure : OnTwoPhase
	{
		public OnAdminFailure()
		{
		}
	}
}
