/*
 * Base for events handled in phases. Every instance starts in PhaseState.One and the public setter
 * moves it on; the constructor is protected, so only subclasses are created.
 */
namespace InternalInterface.Events
{
    public class OnTwoPhase : IEventArgs
    {
        protected PhaseState _phase;

        protected OnTwoPhase()
        {
            _phase = PhaseState.One;
        }

        public PhaseState Phase
        {
            get
            {
                return _phase;
            }

            set
            {
                _phase = value;
            }
        }
    }
}
