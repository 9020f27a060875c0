using System;
using System.Collections.Generic;
using System.IO;

namespace Valbeza.Nimbus.Core.TestPort
{
    /// <summary>
    /// provides access to all connected feedback stream, sending commands to all channles
    /// </summary>
    internal static class TestPortFeedback
    {
        /// <summary>
        /// sets up a log file to receive test outomes over time
        /// </summary>
        /// <param name="filename">name of file to use</param>
        public static void setLogFile( String filename )
        {
            try
            {
                // Create truncates an existing file, so each run starts with an empty log.
                // FileShare.Read lets others read the log while it is being written.
                logStream = new StreamWriter( File.Open( filename, FileMode.Create, FileAccess.Write, FileShare.Read ) );
            }
            catch ( Exception ex)
            {
                // A failed open is only logged, and the previous logStream (standard output at
                // start-up) stays in use.
                Log.MainLog.Exception( typeof(TestPortFeedback), ex );
            }
        }

        /// <summary>
        /// Creates local repostory for test port feedback to client.
        /// </summary>
        /// <param name="outStream">StreamWriter to repostory</param>
        /// <returns>true if stream was added; false if unsuccessful</returns>
        public static bool AddOutputStream(StreamWriter outStream)
        {
            lock (connectionOutputStreams)
            {
                // Only one client connection is accepted at a time; a second client is refused
                // until the first stream is removed.
                if (connectionOutputStreams.Count > 0)
                {
                    return false;
                }
                else
                {
                    connectionOutputStreams.Add(outStream);
                    return true;
                }
            }
        }

        /// <summary>
        /// Destroys repostory for test port feedback to client.
        /// </summary>
        /// <param name="outStream">StreamWriter to repostory</param>
        public static bool RemoveOutputStream(StreamWriter outStream)
        {
            lock (connectionOutputStreams)
            {
                // Taken under the same lock as Send, so a stream is never removed while a message
                // is being written to it.
                return connectionOutputStreams.Remove(outStream);
            }
        }

        /// <summary>
        /// Sends a message to the the client.
        /// </summary>
        /// <param name="msg">message string to send</param>
        public static void SendLine(string msg)
        {
            Send(msg);
            Log.MainLog.Debug(typeof(TestPortFeedback), msg);
        }

        public static void SendLineWithLogInfo(string msg)
        {
            Send(msg);
            Log.MainLog.Trace(typeof(TestPortFeedback), msg);
        }

        public static void SendLineWithLogWarn(string msg)
        {
            Send(msg);
            Log.MainLog.Warning(typeof(TestPortFeedback), msg);
        }

        /// <summary>
        /// Sends a message to the the client.
        /// </summary>
        /// <param name="msg"></param>
        public static void Send( string msg )
        {
            lock ( connectionOutputStreams )
            {
                // A write failure on a client stream is swallowed, and that stream stays in the
                // list until RemoveOutputStream is called.
                foreach( StreamWriter writer in connectionOutputStreams )
                {
                    try
                    {
                        writer.WriteLine( msg );
                        writer.Flush();
                    }
                    catch
                    {
                        // Connection is probably lost
                    }
                }

                // The log stream is written under the client lock, so output to clients and to the
                // log keeps the same order.
                if( logStream != null )
                {
                    try
                    {
                        logStream.WriteLine( msg );
                        logStream.Flush();
                    }
                    catch
                    {
                        // After one failure the log stream is dropped for good, and later messages
                        // go only to the connected clients.
                        logStream = null;
                    }
                }
            }
        }

        public static void ReportWarning( string msg )
        {
            string str = "WARNING: " + msg;
            TestPortFeedback.Send( str );
            Log.MainLog.Debug( typeof( TestPortFeedback ), msg );
        }

        public static void ReportError( string msg )
        {
            string str = "ERROR: " + msg;
            TestPortFeedback.Send( str );
            // Errors are logged at Trace level and warnings at Debug level, unlike the severity
            // their prefixes suggest.
            Log.MainLog.Trace( typeof( TestPortFeedback ), msg );
        }


        /// <summary>
        /// Defaults to the process's standard output until setLogFile replaces it.
        /// </summary>
        static StreamWriter logStream
            = new StreamWriter( Console.OpenStandardOutput() );

        static List<StreamWriter> connectionOutputStreams = new List<StreamWriter>();
    }
}
