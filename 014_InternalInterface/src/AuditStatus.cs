/*
 * Overall audit outcome: either no errors or errors found.
 */
namespace InternalInterface
{
    public enum AuditStatus
    {
        NoError = 0,
        ErrorsFound = 1
    }
}
