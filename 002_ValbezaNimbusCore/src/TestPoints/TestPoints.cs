/*
 * Declares the named test points as static readonly fields, each built by TestPoint.AddNew or
 * TestPointSet.AddNew from a name and a description. Each field name matches the name string it
 * passes, except the set, which passes its field name followed by an underscore as a prefix.
 */
namespace Valbeza.Nimbus.Core.TestPoints
{
    /// <summary>
    /// Supplies definitions of all Nimbus test points.
    /// </summary>
    public static class TestPoints
    {
        #region "Public members"

        public static readonly TestPoint TransactionLock_Create = TestPoint.AddNew("TransactionLock_Create", 
            "Just prior to creating an NDS transaction lock");

        public static readonly TestPoint TransactionLock_Dispose = TestPoint.AddNew("TransactionLock_Dispose",
            "Just prior to completing any transaction by disposing the NDS transaction lock");

        public static readonly TestPoint TransactionRollback = TestPoint.AddNew("TransactionRollback",
            "At the start of any transaction rollback");

        public static readonly TestPoint DuringFileUpload = TestPoint.AddNew("DuringFileUpload",
            @"<NotImplemented>Server side failure in middle of uploading files");

        /// <summary>
        /// Every member name listed starts with the set's prefix, one per commit operation, and all
        /// members share one description.
        /// </summary>
        public static readonly TestPointSet TransactionCommit =
            TestPointSet.AddNew("TransactionCommit_", new[]
                {
                    "TransactionCommit_ACQUIRE_LOCKS",
                    "TransactionCommit_RELEASE_LOCKS",
                    "TransactionCommit_UPLOAD",
                    "TransactionCommit_EDIT_ITEM",
                    "TransactionCommit_RELEASE",
                    "TransactionCommit_COPY",
                    "TransactionCommit_MOVE",
                    "TransactionCommit_RENAME",
                    "TransactionCommit_DELETE"

                }, "Just prior to completing the transaction for specified operation");

        public static readonly TestPoint TransactionMonitor_GetTransactions =
            TestPoint.AddNew("TransactionMonitor_GetTransactions",
                             "When the TransactionMonitor polls to check for dead transactions");

        public static readonly TestPoint TransactionMonitor_RollbackTransaction =
            TestPoint.AddNew("TransactionMonitor_RollbackTransaction",
                             "When the TransactionMonitor begins rolling back a transaction");

        #endregion

        #region "Package members"

        /// <summary>
        /// The body is empty, so calling it does no work of its own; any effect comes only from the
        /// class's static field initialisers.
        /// </summary>
        internal static void Initialize() {}

        #endregion
    }
}
