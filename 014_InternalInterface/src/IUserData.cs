/*
 * Read-only user identity: login and display names, SID string, integer SharePointId.
 */
namespace InternalInterface
{
    #region IUserData
    public interface IUserData
    {
        string LoginName { get; }
        string DisplayName { get; }
        string SID { get; }
        int SharePointId { get; }
    }
    #endregion
}
