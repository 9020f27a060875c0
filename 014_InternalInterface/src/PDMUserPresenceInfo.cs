/*
 * Read-only pairing of a user's display name and presence id, serializable and exposed through
 * IPDMPresenceInfo.
 */
using System;

namespace InternalInterface
{
    [Serializable]
    public struct PDMUserPresenceInfo : IPDMPresenceInfo
    {
        /// <summary>
        /// Set only in the constructor, so a default-constructed struct leaves both fields null.
        /// </summary>
        public readonly string _displayName;

        public readonly string _presenceId;

        public PDMUserPresenceInfo(string displayName, string presenceId)
        {
            _displayName = displayName;
            _presenceId = presenceId;
        }

        /// <summary>
        /// Gets user displayName
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
        }

        /// <summary>
        /// Gets user presenceId
        /// </summary>
        public string PresenceId
        {
            get { return _presenceId; }
        }
    }
}
