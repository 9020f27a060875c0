using System.Collections.Generic;

namespace Valbeza.Nimbus.Core.Logging
{
    /// <summary>
    /// factory class for creating and storing distinct ITrace entities
    /// </summary>
    /// <remarks>Applications should use this object first to distiquish their class' logging environments -> ie. Nimbus.Setup
    /// and all of their classes will log with Nimbus.Setup.Log instance.  From there individual classes should use the Nimbus.Setup.Log instance to
    /// further differntiate Traceing output -> ie Nimbus.Setup.Log.MainLog, Nimbus.Setup.Log.SQLSetupLog
    /// </remarks>
    public abstract class LogBase
    {
        /// <summary>
        /// Table of traces, referenced by string
        /// </summary>
        static private Dictionary<string, ITrace> _Logs = new Dictionary<string, ITrace>();

        /// <summary>
        /// given a string reference returns new or old ITrace entity
        /// </summary>
        /// <param name="name">reference string</param>
        /// <returns>ITrace entity</returns>
        static public ITrace SpecialLog( string name )
        {
            return GetLog( name );
        }

        /// <summary>
        /// find existing or creates new Log according to application type
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        protected static ITrace GetLog( string name )
        {
            ITrace trace;

            lock( _Logs )
            {
                if( !_Logs.TryGetValue( name, out trace ) )
                {
                    trace = TraceAdapter.CreateTraceAdapter( name );
                    _Logs.Add( name, trace );
                }
            }
            return trace;
        }
    }
}
