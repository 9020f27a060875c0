using System;

namespace InternalInterface
{
    /// <summary>
    /// Data class to maintain user login information.
    /// </summary>
    [Serializable]
    public struct PDMUserInfo : IPDMUserInfo
    {
        /// <summary>
        /// Provides access to user login
        /// </summary>
        public readonly string _applUserId;
        /// <summary>
        /// Provides access to user password
        /// </summary>
        public readonly string _applUserPw;

        /// <summary>
        /// Constructor of the UI information
        /// </summary>
        /// <param name="name">User name</param>
        /// <param name="psw">Password</param>
        public PDMUserInfo(string name, string psw)
        {
            // Both values are stored as given and cannot change afterwards.
            _applUserId = name;
            _applUserPw = psw;
        }

        /// <summary>
        /// Gets Login name
        /// </summary>
        public string ApplUserId
        {
            get { return _applUserId; }
        }

        /// <summary>
        /// Gets user password
        /// </summary>
        public string ApplUserPw
        {
            get { return _applUserPw; }
        }

        /// <summary>
        /// Requires a non-null user id; hashing a default value throws.
        /// </summary>
        public override int GetHashCode()
        {
            return _applUserId.GetHashCode();
        }

        /// <summary>
        /// Determine pdm user equality based on user name
        /// </summary>
        public override bool Equals(object id)
        {
            // Users match on login id alone, ordinal and case-sensitive; the password is ignored,
            // so the same login with another password is equal.
            if (id is IPDMUserInfo)
            {
                if (_applUserId.Equals(((IPDMUserInfo)id).ApplUserId))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
