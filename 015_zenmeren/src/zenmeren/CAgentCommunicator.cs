/*
 * Keeps client state for talking to a Mathcad application service, plus a static cache of those
 * communicators keyed by URL. The constructor fills in fixed application and user details, taking
 * the current process id and Windows account name. A communicator counts as connected once its
 * session guid is non-empty. Disposing it calls Disconnect and logs, rather than rethrows, any
 * exception. The cache stores a communicator only under a new URL, and drops and disposes an entry
 * on lookup when IsAlive reports false. Clean disconnects and disposes every cached entry.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.AccessControl;
using MathCadOBVITECClientLib;
using Microsoft.VisualC;

namespace zenmeren
{
    public partial class CAgentCommunicator : IDisposable
    {
        /// <summary>
        /// IsConnected treats any non-empty value here as an open session.
        /// </summary>
        private System.Guid m_guidSession;
        private NamedPipeBinding m_refBinding;
        private MathcadAppServiceCallbackHandler m_refCallbackHandler;
        private System.ServiceModel.EndpointAddress m_refEndpoint;
        private CMathCADServiceClient m_refClient;
        private MCServerInfo m_serverInfo;
        private MCAuthoringAppInfo m_applicationInfo;//ApplName ApplConnectionString ApplDateCode ApplProcessId ApplVersion ApplPath
        private MCUserInfo m_userInfo;//ApplUserId

        public CAgentCommunicator()
        {
            m_uploadHandler = 0;
            m_serverInfo.ServerContext = "/";
            m_applicationInfo.ApplName = "Mathcad";
            m_applicationInfo.ApplConnectionString = "";
            m_applicationInfo.ApplDateCode = "20090218";
            m_applicationInfo.ApplVersion = "M030";
            int iProcess = System.Diagnostics.Process.GetCurrentProcess().Id;
            // Stored as a decimal string, for example process id 4120 becomes "4120".
            m_applicationInfo.ApplProcessId = iProcess.ToString();
            m_applicationInfo.ApplPath = "";
            m_applicationInfo.StrComparison = StringComparison.InvariantCultureIgnoreCase;
            m_userInfo.ApplUserId = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
        }

        /// <summary>
        /// U1 marshals the bool as a single byte for unmanaged callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsConnected()
        {
            bool bReturn = (m_guidSession != System.Guid.Empty);
            return bReturn;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool OpenTransaction(bool bWrite)
        {
            // Delegates to the two-argument overload, passing null for the string argument.
            bool bReturn = OpenTransaction(bWrite, (string)null);
            return bReturn;
        }

        protected virtual void Dispose(bool bDisposing)
        {
            // When called with false, nothing is released.
            if (bDisposing)
            {
                DoDispose();
            }
        }

        private void DoDispose()
        {
            Exception refException = null;
            try
            {
                Disconnect();
            }
            catch (Exception ex)
            {
                refException = ex;
                Module1.LogException(refException);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    internal class CCommunicatorsCache : IDisposable
    {
        /// <summary>
        /// Static, so it is shared by every cache instance. String keys use the default
        /// case-sensitive ordinal comparison.
        /// </summary>
        protected static readonly Dictionary<string, CAgentCommunicator> m_Communicators = new Dictionary<string, CAgentCommunicator>();
        public CCommunicatorsCache()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Add(string refstrURL, CAgentCommunicator refCommunicator)
        {
            bool bReturn = false;
            // If the URL is already present, the existing entry is kept and false is returned. The
            // caller then still holds the unstored communicator.
            if (!m_Communicators.ContainsKey(refstrURL))
            {
                m_Communicators[refstrURL] = refCommunicator;
                bReturn = true;
            }
            return bReturn;
        }
        public static CAgentCommunicator Get(string refstrURL)
        {
            CAgentCommunicator refCommunicator = null;
            refCommunicator = null;
            if (m_Communicators.TryGetValue(refstrURL, out refCommunicator))
            {
                // A communicator that is no longer alive is removed and disposed, and null is
                // returned as if the URL were absent. A stored null value is returned as null and
                // is not removed.
                if ((refCommunicator != null) && (!refCommunicator.IsAlive()))
                {
                    Remove(refstrURL);
                    refCommunicator = null;
                }
            }
            return refCommunicator;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Remove(string refstrURL)
        {
            System.IDisposable refComm;
            bool bReturn = false;

            CAgentCommunicator refCommunicator = null;

            bReturn = false;
            refCommunicator = null;
            if (m_Communicators.TryGetValue(refstrURL, out refCommunicator))
            {
                // The entry leaves the map before it is disposed, so a later Get for this URL
                // returns null.
                m_Communicators.Remove(refstrURL);
                refComm = refCommunicator;
                if (refComm != null)
                {
                    refComm.Dispose();
                }
                bReturn = true;
            }

            return bReturn;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Clean()
        {
            bool bReturn = false;
            System.IDisposable refComm;
            CAgentCommunicator refCommunicator = null;

            // Entries are disconnected and then disposed, but they remain in the dictionary
            // afterward.
            foreach (CAgentCommunicator refCommunicator_loopVariable in m_Communicators.Values)
            {
                refCommunicator = refCommunicator_loopVariable;
                refCommunicator.Disconnect();
                refComm = refCommunicator;
                if (refComm != null)
                {
                    refComm.Dispose();
                }
            }
            // Returns true regardless of what happened to the entries.
            bReturn = true;
            return bReturn;
        }
        protected virtual void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                DoDispose();
            }
        }
        private void DoDispose()
        {
            // Disposing any cache instance cleans the shared static map.
            Clean();
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
