/*
 * Outcomes of auditing one item, with NoError as the zero value.
 */
namespace InternalInterface
{
    public enum AuditItemStatus
    {
        NoError = 0,
        NotLockOwner = 1,
        LockMismatch = 2,
        ItemDoesNotExist = 4,
        ItemAlreadyOnServer = 8,
        WrongVersion = 22
    }
}
