/*
 * Result of opening a PDM browser: a string token, a count and a browser type. The type is fixed
 * at construction, while the token and count remain settable.
 */
using System;

namespace InternalInterface
{
    public struct PDMBrowserOpenRes
    {
        #region Private fields
        private string _id;
        private int _count;
        private readonly PDMBrowserType _type;
        #endregion

        #region Construction /setup
        public PDMBrowserOpenRes(string id, int count, PDMBrowserType type)
        {
            _id = id;
            _count = count;
            _type = type;
        }

        /// <summary>
        /// Turns the Guid into its 32-digit hex form without dashes, wraps it in slashes as /hex/,
        /// then hands off to the string constructor.
        /// </summary>
        public PDMBrowserOpenRes(Guid id, int count, PDMBrowserType type)
            : this(string.Format("/{0}/", id.ToString("N")), count, type)
        {
        }
        #endregion

        #region Public properties
        public string Token
        {
            get { return _id; }
            set { _id = value; }
        }

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        public PDMBrowserType Type
        {
            get { return _type; }
        }
        #endregion
    }
}
