using System;

namespace Valbeza.Nimbus.Core.TestPoints
{
    /// <summary>
    /// Exception class for TestPoint exceptions forced by TestPointActions
    /// </summary>
    public class TestPointForcedException : Exception
    {
        /// <summary>
        /// Raised on purpose by a Throw action, so a catch block can tell an injected fault from a
        /// real failure.
        /// </summary>
        public TestPointForcedException( string msg ): base( msg )
        {
        }
    }
}
