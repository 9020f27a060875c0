/*
 * Declares calls to open a transaction of given TransactionTypes flags, test it for erroring
 * items, and commit or abort it.
 */
using System;

namespace InternalInterface
{
    #region ITransactional
    public interface ITransactional
    {
        IErrorStatus OpenTransaction(TransactionTypes type);
        IErrorStatus TestTransaction(out IItemInfo[] errors);
        IErrorStatus CommitTransaction();
        IErrorStatus CommitTransaction(out System.Guid packageId);
        IErrorStatus AbortTransaction(); 
    }
    #endregion
}
