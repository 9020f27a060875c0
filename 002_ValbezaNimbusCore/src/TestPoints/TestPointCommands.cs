using System;
using System.Text;
using Valbeza.Nimbus.Core.TestPort;

namespace Valbeza.Nimbus.Core.TestPoints
{
    /// <summary>
    /// Defines standard TestPort Commands for dealing with TestPoints
    /// </summary>
    internal static class TestPointCommands
    {
        /// <summary>
        /// adds commands to available TestPortCommands list
        /// </summary>
        public static void initialize()
        {
            // Registration order is the order the commands are added to the processor.
            TestPortCommandProcessor.AddCommand( new TestPointCommands.ListTestPointsCommand() );
            TestPortCommandProcessor.AddCommand( new TestPointCommands.ListActiveTestPointsCommand() );
            TestPortCommandProcessor.AddCommand( new TestPointCommands.TestPointThrowCommand() );
            TestPortCommandProcessor.AddCommand( new TestPointCommands.TestPointDelayCommand() );
            TestPortCommandProcessor.AddCommand( new TestPointCommands.TestPointKillCommand() );
            TestPortCommandProcessor.AddCommand( new TestPointCommands.NotifyTestPointCommand() );
            TestPortCommandProcessor.AddCommand( new TestPointCommands.ClearTestPointCommand() );
            TestPortCommandProcessor.AddCommand( new TestPointCommands.TestPointExamplesCommand() );
        }

        /// <summary>
        /// helper method for testing whether testpoint identifier exists
        /// </summary>
        /// <param name="tpId"></param>
        public static void CheckTestPointExistance( string tpId )
        {
            if( TestPoint.FindTestPoint( tpId ) == null )
            {
                throw new TestPortCommandlineParsingException( "TestPoint not found: " + tpId );
            }
        }

        /// <summary>
        /// helper method for parsing options portion of comand line
        /// </summary>
        /// <param name="options">tokens possibly containing options</param>
        /// <param name="startIndex">index that indicates where options can be found</param>
        /// <param name="tpAction">TestPointAction to which options apply</param>
        public static void ParseAndSetOptions( string[] options, int startIndex, TestPointAction tpAction )
        {
            // chomp command line args
            for( int i = startIndex; i < options.Length; i++ )
            {
                // Every token after the fixed arguments must be an option; a bare word makes the
                // whole command fail before any action is attached.
                string token = options[i];

                // is this an option specifiers
                if( token.StartsWith( "-" ) )
                {
                    // just flag options
                    if( token.Equals( "-keep" ) )
                    {
                        tpAction.KeepFlag = true;
                    }
                    // token parsed options
                    else if( token.StartsWith( "-random:" ) )
                    {
                        string strVal;
                        int intVal;

                        // Example: "-random:10" gives intVal 10. The value is stored without any
                        // check against the 0-100 range the usage text gives.
                        if( !TestPortCommandProcessor.ParseTokenToNameIntValue( token, out strVal, out intVal ) )
                        {
                            throw new TestPortCommandlineParsingException( "Unable to parse option " + token );
                        }

                        tpAction.RandomPercent = intVal;
                    }
                    else
                    {
                        throw new TestPortCommandlineParsingException( "Unkown option! " + token );
                    }
                }
                else
                {
                    throw new TestPortCommandlineParsingException( "Unexpected argument! " + token );
                }
            }
        }



        /// <summary>
        /// telnet command. Sets an Throw action on a testpoint
        /// </summary>
        internal class TestPointThrowCommand : VirtualTestPortCommand
        {
            public TestPointThrowCommand()
            {
                name = "tpThrow";

                shortDescription = "Causes the testpoint to throw an exception";
                usageDescription =
                        "USAGE:  tpThrow  testpointId  [-keep] \r\n" +
                        "option: -keep - maintains action until cleared or process ends\r\n" +
                        "option: -random:[0-100] - specifies percent probability for the action to happen";
            }

            /// <summary>
            /// Runs the test port command
            /// </summary>
            /// <param name="tokens">The token string for the command</param>
            public override void parseAndExecute( string[] tokens )
            {
                if( tokens.Length < 2 )
                {
                    throw new TestPortCommandlineParsingException( "tpThrow: Insufficient Arguments!" );
                }

                String tpId = tokens[1];
                // The existence check comes before the action is built, so an unknown id changes
                // nothing.
                CheckTestPointExistance( tpId );

                TestPointAction tpAction = TestPointAction.NewThrowAction();
                tpAction.ThrowFlag = true;

                // Options are parsed before AttachAction, so a bad option leaves the testpoint's
                // current action as it was.
                ParseAndSetOptions( tokens, 2, tpAction );

                TestPoint.AttachAction( tpId, tpAction );
                TestPortFeedback.SendLine( tpAction.getStatusString() );
            }
        }

        /// <summary>
        /// telnet command. Sets a Delay action on a testpoint
        /// </summary>
        internal class TestPointDelayCommand : VirtualTestPortCommand
        {
            public TestPointDelayCommand()
            {
                name = "tpDelay";

                shortDescription = "Causes the testpoint to sleep for the specified seconds";
                usageDescription =
                    "USAGE:  tpDelay  testpointId  seconds [-keep]\r\n" +
                    "option: -keep - maintains action until cleared or process ends\r\n" +
                    "option: -random:[0-100] - specifies percent probability for the action to happen";
            }

            /// <summary>
            /// Runs the test port command
            /// </summary>
            /// <param name="tokens">The token string for the command</param>
            public override void parseAndExecute( string[] tokens )
            {
                if( tokens.Length < 3 )
                {
                    throw new TestPortCommandlineParsingException( "tpDelay: Insufficient Arguments!" );
                }

                String tpId = tokens[1];
                CheckTestPointExistance( tpId );

                // int.Parse throws FormatException on a non-number, not
                // TestPortCommandlineParsingException; this happens after the existence check and
                // before anything is attached.
                int seconds = int.Parse( tokens[2] );
                TestPointAction tpAction = TestPointAction.NewDelayAction( seconds );

                ParseAndSetOptions( tokens, 3, tpAction );

                TestPoint.AttachAction( tpId, tpAction );
                TestPortFeedback.SendLine( tpAction.getStatusString() );
            }
        }

        /// <summary>
        /// telnet command. Sets a Kill action on a testpoint
        /// </summary>
        internal class TestPointKillCommand : VirtualTestPortCommand
        {
            public TestPointKillCommand()
            {
                name = "tpKill";

                shortDescription = "Causes the process to unexpectedly terminate at the testpoint";
                usageDescription =
                    "USAGE: tpKill  testpointId\r\n" +
                    "option: -random:[0-100] - specifies percent probability for the action to happen";
            }

            /// <summary>
            /// Runs the test port command
            /// </summary>
            /// <param name="tokens">The token string for the command</param>
            public override void parseAndExecute( string[] tokens )
            {
                if( tokens.Length < 2 )
                {
                    throw new TestPortCommandlineParsingException( "tpKill: Insufficient Arguments!" );
                }

                String tpId = tokens[1];
                CheckTestPointExistance( tpId );

                TestPointAction tpAction = TestPointAction.NewKillAction();

                // tpKill's usage does not list -keep, but ParseAndSetOptions still accepts it
                // here.
                ParseAndSetOptions( tokens, 2, tpAction );

                TestPoint.AttachAction( tpId, tpAction );
                TestPortFeedback.SendLine( tpAction.getStatusString() );
            }
        }

        /// <summary>
        /// telnet command. Sets a Notify action on a testpoint
        /// </summary>
        internal class NotifyTestPointCommand : VirtualTestPortCommand
        {
            public NotifyTestPointCommand()
            {
                name = @"tpNotify";

                shortDescription = "Provides feedback with testpoint runtime Notify calls.  Persists till turned OFF.";
                usageDescription = "USAGE: tpNotify  <testpointId or ALL> [OFF]";
            }

            /// <summary>
            /// Runs the test port command
            /// </summary>
            /// <param name="tokens">The token string for the command</param>
            public override void parseAndExecute( string[] tokens )
            {
                if( tokens.Length < 2 )
                {
                    throw new TestPortCommandlineParsingException( "tpNotify: Insufficient Arguments!" );
                }

                String tpId = tokens[1];

                bool setOrClear = true;
                // Only a third token is looked at, and any word other than OFF turns notify on.
                // With four or more tokens, notify is always turned on.
                if( tokens.Length == 3 )
                {
                    // must be an OFF clause
                    setOrClear = !"OFF".Equals( tokens[2].ToUpper() ) ? true : false;
                }

                // handle special 'ALL' case
                if( "ALL".Equals( tpId.ToUpper() ) )
                {
                    TestPoint.NotifyAllAction( setOrClear );
                    return;
                }

                CheckTestPointExistance( tpId );

                TestPoint.NotifyAction( tpId, setOrClear );
            }
        }

        /// <summary>
        /// telnet command. Clears actions on a testpoint
        /// </summary>
        internal class ClearTestPointCommand : VirtualTestPortCommand
        {
            public ClearTestPointCommand()
            {
                name = "tpClear";

                shortDescription = "Clears pending actions on the testpoint";
                usageDescription =
                    "USAGE: tpClear  testpointId";
            }

            /// <summary>
            /// Runs the test port command
            /// </summary>
            /// <param name="tokens">The token string for the command</param>
            public override void parseAndExecute( string[] tokens )
            {
                if( tokens.Length < 2 )
                {
                    throw new TestPortCommandlineParsingException( "tpClear: Insufficient Arguments!" );
                }

                String tpId = tokens[1];

                // handle special 'ALL' case
                if( "ALL".Equals( tpId.ToUpper() ) )
                {
                    TestPoint.ClearAllActions();
                    return;
                }

                CheckTestPointExistance( tpId );

                TestPoint.ClearAction( tpId );
            }
        }

        /// <summary>
        /// telnet command.internal class for returning a list of testpoints
        /// </summary>
        internal class ListTestPointsCommand : VirtualTestPortCommand
        {
            public ListTestPointsCommand()
            {
                name = "tpList";

                shortDescription = "lists all available testpoints with notify count and description";
                usageDescription =
                         "USAGE: tpList";
            }

            /// <summary>
            /// Runs the virtual test port command
            /// </summary>
            /// <param name="tokens">The token string for the command</param>
            public override void parseAndExecute( string[] tokens )
            {
                StringBuilder sb = new StringBuilder();

                sb.Append( "=========== All TestPoints =======================================\r\n" );
                sb.Append( "====== Name ================ NotifyCount =========Description =====\r\n" );

                // get the table of tp's
                foreach( var tp in TestPoint.AllTestPointsList )
                {
                    // Names longer than 32 characters push the count column out of line; they are
                    // not cut short.
                    sb.AppendFormat( "{0,-32} {1,4}", tp.Name, tp.NotifyCallCount );

                    if(tp.Description != null)
                    {
                        sb.Append( "  - " );
                        sb.Append( tp.Description );
                    }

                    sb.Append( "\r\n" );
                }

                sb.Append( "\r\n" );
                TestPortFeedback.SendLine( sb.ToString() );
            }
        }

        /// <summary>
        /// telnet command. internal class for returning a list of testpoints with Actions on them, with some identification on the action
        /// </summary>
        internal class ListActiveTestPointsCommand : VirtualTestPortCommand
        {
            public ListActiveTestPointsCommand()
            {
                name = "tpActive";

                shortDescription = "lists the status of all testpoints with pending actions";
                usageDescription =
                        "USAGE: tpActive";
            }

            /// <summary>
            /// Runs the virtual test port command
            /// </summary>
            /// <param name="tokens">The token string for the command</param>
            public override void parseAndExecute( string[] tokens )
            {
                StringBuilder sb = new StringBuilder();
                sb.Append( "======== All TestPoints With Pending Actions =================\r\n" );

                string tpStatus = TestPoint.getStatusOnAllTestPointActions();
                // An empty or null status string is shown as a placeholder line, so the reply is
                // never just a header.
                sb.Append( String.IsNullOrEmpty( tpStatus ) ? "No Actions Pending" : tpStatus );

                TestPortFeedback.SendLine( sb.ToString() );
            }
        }

        /// <summary>
        /// telnet command.internal class for returning some examples of testpoint commands
        /// </summary>
        internal class TestPointExamplesCommand : VirtualTestPortCommand
        {
            public TestPointExamplesCommand()
            {
                name = "tpExamples";

                shortDescription = "lists popular testpoint exampless";
                usageDescription =
                         "USAGE:  tpExamples";
            }

            /// <summary>
            /// Runs the virtual test port command
            /// </summary>
            /// <param name="tokens">The token string for the command</param>
            public override void parseAndExecute( string[] tokens )
            {
                StringBuilder sb = new StringBuilder();
                sb.Append( "======== TestPoint Examples ============================\r\n" );

                sb.Append( "tpThrow DuringFileUpload" );
                sb.Append( "\r\n" );

                // This sample line is sent exactly as written.
                sb.Append( "toThrow TransactionCommit_UPLOAD" );
                sb.Append( "\r\n" );

                sb.Append( "tpThrow TransactionCommit_ACQUIRE_LOCKS -keep -random:10" );
                sb.Append( "\r\n" );

                sb.Append( "tpKill TransactionCommit_UPLOAD" );
                sb.Append( "\r\n" );

                sb.Append( "tpDelay TransactionLock_Dispose 5 -keep" );
                sb.Append( "\r\n" );

                sb.Append( "tpClear TransactionLock_Dispose" );
                sb.Append( "\r\n" );

                sb.Append( "tpClear all" );
                sb.Append( "\r\n" );

                sb.Append( "tpActive" );
                sb.Append( "\r\n" );

                sb.Append( "tpNotify all" );
                sb.Append( "\r\n" );

                sb.Append( "tpNotify all off" );
                sb.Append( "\r\n" );

                TestPortFeedback.SendLine( sb.ToString() );
            }
        }

    }
}
