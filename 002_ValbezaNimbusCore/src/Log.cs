using Valbeza.Nimbus.Core.Logging;

namespace Valbeza.Nimbus.Core
{
	/// <summary>
	/// Defines the logging interface for the Nimbus Core project.
	/// </summary>
    internal class Log : LogBase
    {
        /// <summary>
        /// default trace for Core Nimbus belongs to
        /// </summary>
        public static readonly ITrace MainLog = GetLog( "Core" );
    }
}
