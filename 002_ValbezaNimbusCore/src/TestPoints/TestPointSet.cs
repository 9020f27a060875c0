using System.Collections.Generic;

namespace Valbeza.Nimbus.Core.TestPoints
{
    /// <summary>
    /// Test points that share a prefix and a description, one per operation.
    /// </summary>
    public class TestPointSet
    {
        private readonly Dictionary<string, TestPoint> _testPoints = new Dictionary<string, TestPoint>();

        private TestPointSet(string prefix)
        {
            Prefix = prefix;
        }

        public string Prefix { get; private set; }

        /// <summary>
        /// The test point for an operation, e.g. set["UPLOAD"] for TransactionCommit_UPLOAD.
        /// </summary>
        public TestPoint this[string operation]
        {
            get { return _testPoints[Prefix + operation]; }
        }

        public static TestPointSet AddNew(string prefix, string[] names, string description)
        {
            var set = new TestPointSet(prefix);
            foreach (string name in names)
                set._testPoints.Add(name, TestPoint.AddNew(name, description));
            return set;
        }
    }
}
