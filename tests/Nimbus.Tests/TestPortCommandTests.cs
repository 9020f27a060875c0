using System.IO;
using Valbeza.Nimbus.Core.TestPoints;
using Valbeza.Nimbus.Core.TestPort;
using Xunit;

namespace Nimbus.Tests
{
    public class TestPortCommandTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one. Test point
        /// actions and notifications are shared static state, so everything is cleared first to
        /// keep earlier tests from leaking into this one.
        /// </summary>
        public TestPortCommandTests()
        {
            TestPortCommandProcessor.Initialize();
            Run("tpClear all");
            Run("tpNotify all off");
        }

        /// <summary>Runs one command line and returns what the test port sends back.</summary>
        private static string Run(string line)
        {
            return Capture(() => TestPortCommandProcessor.ProcessCommandLine(line));
        }

        [Fact]
        public void ListingCommandsShowTestPointsActionsAndExamples()
        {
            string list = Run("tpList");
            Assert.Contains("TransactionLock_Create", list);
            Assert.Contains("TransactionCommit_UPLOAD", list);
            Assert.Contains("No Actions Pending", Run("tpActive"));
            Assert.Contains("tpThrow TransactionCommit_ACQUIRE_LOCKS -keep -random:10", Run("tpExamples"));
        }

        [Fact]
        public void ActionCommandsAttachActionsAndReportBadLines()
        {
            // The -keep and -random:10 options are echoed back as "keep random:10%".
            Assert.Contains("TestPoint DuringFileUpload: Throw keep random:10%", Run("tpThrow DuringFileUpload -keep -random:10"));
            Assert.Contains("TestPoint TransactionRollback: Delay 3s", Run("tpDelay TransactionRollback 3"));
            Assert.Contains("TestPoint TransactionCommit_DELETE: Kill", Run("tpKill TransactionCommit_DELETE"));
            string active = Run("tpActive");
            Assert.Contains("DuringFileUpload", active);
            Assert.Contains("TransactionCommit_DELETE", active);

            Assert.Contains("ERROR: TestPoint not found: NoSuchPoint", Run("tpThrow NoSuchPoint"));
            // A bad option reports the error and then the usage of that command.
            string badOption = Run("tpDelay TransactionRollback 3 -random:x");
            Assert.Contains("ERROR: Unable to parse option -random:x", badOption);
            Assert.Contains("USAGE:  tpDelay", badOption);
            Assert.Contains("ERROR: Unexpected argument! extra", Run("tpKill TransactionCommit_DELETE extra"));
            Assert.Contains("ERROR: tpThrow: Insufficient Arguments!", Run("tpThrow"));
            Assert.Contains("ERROR: Unknown command: tpNothing", Run("tpNothing"));
            // Kept actions would still fire in later tests, so they are cleared before leaving.
            Run("tpClear all");
        }

        [Fact]
        public void NotifyReportsHitsUntilTurnedOffAndClearDropsTheAction()
        {
            Run("tpNotify TransactionLock_Create");
            Assert.Contains("TestPoint TransactionLock_Create notified", Capture(TestPoints.TransactionLock_Create.Notify));
            Run("tpNotify TransactionLock_Create off");
            // Once notification is off, a hit writes nothing.
            Assert.Equal("", Capture(TestPoints.TransactionLock_Create.Notify));

            Run("tpThrow TransactionLock_Create -keep");
            Run("tpClear TransactionLock_Create");
            // After tpClear this hit does not throw, even though the action was set with -keep.
            TestPoints.TransactionLock_Create.Notify();
            Assert.Contains("No Actions Pending", Run("tpActive"));
        }

        [Fact]
        public void ThrowActionThrowsWhereTheTestPointIsHitOnceUnlessKept()
        {
            Run("tpThrow TransactionCommit_UPLOAD");
            // The command name TransactionCommit_UPLOAD addresses the point
            // TransactionCommit["UPLOAD"]. Without -keep the action fires on the first hit only,
            // so the second Notify returns normally.
            Assert.Throws<TestPointForcedException>(() => TestPoints.TransactionCommit["UPLOAD"].Notify());
            TestPoints.TransactionCommit["UPLOAD"].Notify();

            Run("tpThrow TransactionCommit_UPLOAD -keep");
            // With -keep the action fires on every hit. It is removed only by the next
            // constructor's tpClear.
            Assert.Throws<TestPointForcedException>(() => TestPoints.TransactionCommit["UPLOAD"].Notify());
            Assert.Throws<TestPointForcedException>(() => TestPoints.TransactionCommit["UPLOAD"].Notify());
        }

        /// <summary>
        /// Feedback goes to every registered output stream; registration has to succeed for the
        /// capture to mean anything. The writer is removed in finally so later output does not
        /// reach this stream.
        /// </summary>
        private static string Capture(System.Action hit)
        {
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            Assert.True(TestPortFeedback.AddOutputStream(writer));
            try
            {
                hit();
            }
            finally
            {
                TestPortFeedback.RemoveOutputStream(writer);
            }
            return System.Text.Encoding.UTF8.GetString(stream.ToArray());
        }
    }
}
