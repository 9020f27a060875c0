/*
 * Read-only user record holding a login name, display name, SID string and integer SharePoint id.
 * The constructor fixes all four, and IUserData exposes them.
 */
using System.Linq;
using InternalInterface;

namespace InternalInterface
{
    /// <summary>
    /// Default implementation of an IUserData interface
    /// </summary>
    public class BaseUserInfo : IUserData
    {
        #region Public instance constructors
        /// <summary>
        /// Constructs a BaseUserInfo from the passed in parameters.
        /// </summary>
        public BaseUserInfo(string loginName, string displayName, string SID, int sharePointId)
        {
            _loginName = loginName;
            _displayName = displayName;
            _SID = SID;
            // The id is stored without a range check, so zero or negative values pass through.
            _sharePointId = sharePointId;
        }
        #endregion

        #region IUserData Members
        public string LoginName
        {
            get { return _loginName; }
        }

        public string DisplayName
        {
            get { return _displayName; }
        }

        public string SID
        {
            get { return _SID; }
        }

        public int SharePointId
        {
            get { return _sharePointId; }
        }
        #endregion

        #region Private instance fields
        /// <summary>
        /// Set only by the constructor. Nulls are kept as they are, so callers must handle null
        /// names or a null SID.
        /// </summary>
        private string _loginName;
        private string _displayName;
        private string _SID;
        private int _sharePointId;
        #endregion
    }
}
