using System;
using System.Diagnostics;
using System.Threading;

namespace Valbeza.Nimbus.Core.TestPoints
{
    /// <summary>
    /// What a test point does when it is hit: throw, sleep, or kill the process.
    /// </summary>
    public class TestPointAction
    {
        private static readonly Random _random = new Random();

        private int _delaySeconds;
        private bool _killFlag;

        private TestPointAction()
        {
            RandomPercent = 100;
        }

        public bool ThrowFlag { get; set; }

        /// <summary>
        /// Keeps the action after it has run, until it is cleared.
        /// </summary>
        public bool KeepFlag { get; set; }

        /// <summary>
        /// Percent chance that the action runs when the test point is hit.
        /// </summary>
        public int RandomPercent { get; set; }

        internal string TestPointName { get; set; }

        public static TestPointAction NewThrowAction()
        {
            return new TestPointAction { ThrowFlag = true };
        }

        public static TestPointAction NewDelayAction(int seconds)
        {
            return new TestPointAction { _delaySeconds = seconds };
        }

        public static TestPointAction NewKillAction()
        {
            return new TestPointAction { _killFlag = true };
        }

        public string getStatusString()
        {
            string action = ThrowFlag ? "Throw" : _killFlag ? "Kill" : "Delay " + _delaySeconds + "s";
            return string.Format("TestPoint {0}: {1}{2} random:{3}%", TestPointName, action, KeepFlag ? " keep" : "", RandomPercent);
        }

        internal bool Happens()
        {
            lock (_random)
            {
                return _random.Next(100) < RandomPercent;
            }
        }

        internal void Execute()
        {
            if (_delaySeconds > 0)
                Thread.Sleep(_delaySeconds * 1000);
            if (_killFlag)
                Process.GetCurrentProcess().Kill();
            if (ThrowFlag)
                throw new TestPointForcedException("TestPoint " + TestPointName + " forced exception");
        }
    }
}
