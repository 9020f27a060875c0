using System;
using System.Linq;

namespace InternalInterface
{
    /// <summary>
    /// Structure holding information pertaining to a PDM server.
    /// </summary>
    [Serializable]
    public struct PDMServerInfo : IPDMServerInfo
    {
        /// <summary>
        /// This filed holds the display server name.
        /// </summary>
        public readonly string _serverName;
        /// <summary>
        /// This field holds the server URL.
        /// </summary>
        public readonly string _serverURL;
        /// <summary>
        /// This field holds the context path of the server.
        /// </summary>
        public readonly string _context;

        /// <summary>
        /// Constructor of the server info.
        /// </summary>
        /// <param name="name">Server name</param>
        /// <param name="url">Server URL</param>
        /// <param name="context">Server context</param>
        public PDMServerInfo(string name, string url, string context)
        {
            // Hashing and comparison need a non-null URL; a default value has every field null.
            _serverName = name;
            _serverURL = url;
            _context = context;
        }

        /// <summary>
        /// Gets Server name
        /// </summary>
        public string ServerName
        {
            get { return _serverName; }
        }

        /// <summary>
        /// Returns server URL
        /// </summary>
        public string ServerURL
        {
            get { return _serverURL; }
        }

        /// <summary>
        /// Returns the context path of the server.
        /// </summary>
        public string ServerContext
        {
            get { return _context; }
        }

        /// <summary>
        /// Get all possible hashcode.
        /// </summary>
        /// <returns>Hashcode from the server URL</returns>
        public override int GetHashCode()
        {
            return _serverURL.TrimEnd(new char[] { '/' }).GetHashCode();
        }

        /// <summary>
        /// Determine server equality based on the server URL
        /// </summary>
        public override bool Equals(object id)
        {
            // Accepts any IPDMServerInfo implementation; anything else, including null, is
            // unequal.
            if (!(id is IPDMServerInfo))
            {
                return false;
            }

            // check if the url at least has the same charecter count, before
            // going through other equality check. That should reduce the 
            // possibility of compare servers to be same when its not truly same
            // e.g http://localhost:0/PDM1 and http://localhost:8080/PDM1
            // which could occur since we trim '/' towards end.
            if (_serverURL.Length != ((IPDMServerInfo)id).ServerURL.Length)
            {
                string trimServer1 = _serverURL.TrimEnd(new char[] { '/' });
                string trimServer2 = ((IPDMServerInfo)id).ServerURL.TrimEnd(new char[] { '/' });

                if (trimServer1.Equals(trimServer2))
                {
                    return true;
                }

                return false;
            }
            else
            {
                // Same length: exact ordinal, case-sensitive comparison with no trimming.
                if (!(_serverURL.Equals(((IPDMServerInfo)id).ServerURL)))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Same rules as Equals for two interface references; false when either argument is null,
        /// including both.
        /// </summary>
        public static bool AreSame(IPDMServerInfo info1, IPDMServerInfo info2)
        {
            if ((info1 == null || info2 == null))
            {
                return false;
            }

            // check if the url at least has the same charecter count, before
            // going through other equality check. That should reduce the 
            // possibility of compare servers to be same when its not truly same
            // e.g http://localhost:0/PDM1 and http://localhost:8080/PDM1
            // which could occur since we trim '/' towards end.
            if (info1.ServerURL.Length != info2.ServerURL.Length)
            {
                string trimServer1 = info1.ServerURL.TrimEnd(new char[] { '/' });
                string trimServer2 = info2.ServerURL.TrimEnd(new char[] { '/' });

                if (trimServer1.Equals(trimServer2))
                {
                    return true;
                }

                return false;
            }
            else
            {
                if (!(info1.ServerURL.Equals(info2.ServerURL)))
                {
                    return false;
                }
                return true;
            }
        }
    }
}
