using System;

namespace Valbeza.Nimbus.Core.TestPort
{
    /// <summary>
    /// Exception class for Telnet Commadns request that are malformed or unknown
    /// </summary>
    public class TestPortCommandlineParsingException : Exception
    {
        /// <summary>
        /// Thrown for a command line that is malformed, names an unknown option, or refers to a
        /// testpoint that does not exist.
        /// </summary>
        public TestPortCommandlineParsingException( string msg ): base( msg )
        {
        }
    }
}
