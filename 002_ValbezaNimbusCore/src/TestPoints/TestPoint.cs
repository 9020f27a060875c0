using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Valbeza.Nimbus.Core.TestPort;

namespace Valbeza.Nimbus.Core.TestPoints
{
    /// <summary>
    /// A named place in the code where a fault can be injected through the test port. The code calls
    /// Notify when it passes the point; an attached action then runs there.
    /// </summary>
    public class TestPoint
    {
        private static readonly List<TestPoint> _allTestPoints = new List<TestPoint>();

        private TestPointAction _action;
        private bool _notify;
        private int _notifyCallCount;

        private TestPoint(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; private set; }

        public string Description { get; private set; }

        /// <summary>
        /// How often the code has passed this point.
        /// </summary>
        public int NotifyCallCount
        {
            get { return _notifyCallCount; }
        }

        /// <summary>
        /// Test points in the order they were added.
        /// </summary>
        public static IList<TestPoint> AllTestPointsList
        {
            get
            {
                lock (_allTestPoints)
                {
                    return _allTestPoints.ToArray();
                }
            }
        }

        public static TestPoint AddNew(string name, string description)
        {
            var testPoint = new TestPoint(name, description);
            lock (_allTestPoints)
            {
                _allTestPoints.Add(testPoint);
            }
            return testPoint;
        }

        /// <summary>
        /// Finds a test point by name, case ignored; null if there is none.
        /// </summary>
        public static TestPoint FindTestPoint(string name)
        {
            return AllTestPointsList.FirstOrDefault(tp => string.Equals(tp.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Replaces the action pending on the test point.
        /// </summary>
        public static void AttachAction(string name, TestPointAction action)
        {
            TestPoint testPoint = FindTestPoint(name);
            action.TestPointName = testPoint.Name;
            testPoint._action = action;
        }

        public static void ClearAction(string name)
        {
            FindTestPoint(name)._action = null;
        }

        public static void ClearAllActions()
        {
            foreach (TestPoint testPoint in AllTestPointsList)
                testPoint._action = null;
        }

        public static void NotifyAction(string name, bool on)
        {
            FindTestPoint(name)._notify = on;
        }

        public static void NotifyAllAction(bool on)
        {
            foreach (TestPoint testPoint in AllTestPointsList)
                testPoint._notify = on;
        }

        /// <summary>
        /// One status line per test point with a pending action; empty when there is none.
        /// </summary>
        public static string getStatusOnAllTestPointActions()
        {
            var sb = new StringBuilder();
            foreach (TestPoint testPoint in AllTestPointsList)
            {
                TestPointAction action = testPoint._action;
                if (action != null)
                    sb.Append(action.getStatusString()).Append("\r\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Called by the code where it passes the point. Reports the call when notify is on, and runs
        /// the pending action if its random chance hits; an action without -keep runs only once.
        /// </summary>
        public void Notify()
        {
            int count = Interlocked.Increment(ref _notifyCallCount);
            if (_notify)
                TestPortFeedback.SendLine(string.Format("TestPoint {0} notified ({1})", Name, count));

            TestPointAction action = _action;
            if (action == null || !action.Happens())
                return;

            if (!action.KeepFlag)
                Interlocked.CompareExchange(ref _action, null, action);

            action.Execute();
        }
    }
}
