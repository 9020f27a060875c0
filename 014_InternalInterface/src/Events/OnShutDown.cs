/*
 * Two-phase event arguments for shutdown; they carry no data beyond the phase.
 */
namespace InternalInterface.Events
{
    public class OnShutDown : OnTwoPhase
    {
    	public OnShutDown()
    	{
    	}
    }
}
