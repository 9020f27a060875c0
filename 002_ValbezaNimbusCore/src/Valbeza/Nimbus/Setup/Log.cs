using Valbeza.Nimbus.Core.Logging;

namespace Valbeza.Nimbus.Setup
{
	/// <summary>
	/// Defines the logging interface for the Nimbus Setup project.
	/// </summary>
	public class Log : LogBase
	{
		/// <summary>
        /// default trace for Setup Nimbus belongs to
        /// </summary>
		public static readonly ITrace MainLog = GetLog("Setup");
	}
}
