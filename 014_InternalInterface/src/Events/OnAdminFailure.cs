/*
 * Admin failure event that adds no members to its OnTwoPhase base.
 */
namespace InternalInterface.Events
{
    public class OnAdminFailure : OnTwoPhase
    {
        public OnAdminFailure()
        {
        }
    }
}
