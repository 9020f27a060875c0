using System;
using System.ServiceModel;
using System.Runtime.InteropServices;
using MathCadOBVITECClientLib;

namespace zenmeren
{
    /// <summary>
    /// The calls the add-in makes on a communicator, each one a call of the application service
    /// (IMathcadAppService) through the named-pipe client. Calls other than Connect, Disconnect
    /// and IsAlive need a session and throw InvalidOperationException without one.
    /// </summary>
    public partial class CAgentCommunicator
    {
        private int m_uploadHandler;

        /// <summary>
        /// Opens the client on the pipe at refstrAddress and starts a session for the server at
        /// refstrURL, given in the add-in's form ("obvitec:", "wpps:") or as a web URL. A call that
        /// throws or fails leaves the communicator unconnected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Connect(string refstrURL, string refstrAddress)
        {
            if (IsConnected())
                return true;

            string strURL = Module1.ConvertToCanonicalURL(refstrURL);
            m_serverInfo.ServerURL = strURL;
            m_serverInfo.ServerName = new Uri(strURL).Host;
            m_refBinding = new NamedPipeBinding();
            m_refEndpoint = new EndpointAddress(refstrAddress);
            m_refCallbackHandler = new MathcadAppServiceCallbackHandler();
            m_refClient = new CMathCADServiceClient(m_refBinding, m_refEndpoint, m_refCallbackHandler);

            System.Guid guidSession = System.Guid.Empty;
            MCErrorStatus status;
            try
            {
                status = m_refClient.Connect(ref guidSession, m_serverInfo, m_applicationInfo, m_userInfo, System.Guid.Empty);
            }
            catch
            {
                Disconnect();
                throw;
            }
            if (!ProcessStatus(status))
            {
                Disconnect();
                return false;
            }

            m_guidSession = guidSession;
            return true;
        }

        /// <summary>
        /// Ends the session and closes the client; without a client it does nothing, so it may run
        /// more than once.
        /// </summary>
        public void Disconnect()
        {
            CMathCADServiceClient refClient = m_refClient;
            if (refClient == null)
                return;

            m_refClient = null;
            try
            {
                if (IsConnected())
                    ProcessStatus(refClient.Disconnect());
                if (refClient.State == CommunicationState.Opened)
                    refClient.Close();
                else
                    refClient.Abort();
            }
            catch
            {
                refClient.Abort();
                throw;
            }
            finally
            {
                m_guidSession = System.Guid.Empty;
            }
        }

        /// <summary>
        /// True while the session is open on a client whose channel has not faulted or closed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsAlive()
        {
            return IsConnected() && m_refClient != null && m_refClient.State == CommunicationState.Opened;
        }

        /// <summary>
        /// Null when the service has no item at refstrPath.
        /// </summary>
        public CMathCADItem GetItemInfo(string refstrPath)
        {
            MCItemInfo info = null;
            MCErrorStatus status = Client().GetItemInfo(ref info, refstrPath);
            if (!status.Succeed || info == null)
                return null;

            return new CMathCADItem(info);
        }

        /// <summary>
        /// The local cache file holding the item's content, or null when the service gives none.
        /// </summary>
        public string OpenForRead(string refstrPath, MCContentType contentType)
        {
            string strCachePath = null;
            MCErrorStatus status = Client().OpenForRead(ref strCachePath, refstrPath, contentType);
            return status.Succeed ? strCachePath : null;
        }

        /// <summary>
        /// The local file to write the item's content to, which the service uploads when the
        /// transaction is committed; null when the service gives none.
        /// </summary>
        public string OpenForWrite(string refstrPath, MCContentType contentType)
        {
            string strDestPath = null;
            MCErrorStatus status = Client().OpenForWrite(ref strDestPath, refstrPath, contentType);
            return status.Succeed ? strDestPath : null;
        }

        /// <summary>
        /// The service's answer is returned as it is, so the caller can look at its conflicts
        /// before ProcessStatus.
        /// </summary>
        public MCErrorStatus Lock(string refstrPath)
        {
            return LockItem(refstrPath, true);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Unlock(string refstrPath)
        {
            return ProcessStatus(LockItem(refstrPath, false));
        }

        /// <summary>
        /// The item is looked up first, since the service locks the items it describes.
        /// </summary>
        private MCErrorStatus LockItem(string refstrPath, bool bLock)
        {
            MCItemInfo info = null;
            MCErrorStatus status = Client().GetItemInfo(ref info, refstrPath);
            if (!status.Succeed)
                return status;

            MCItemInfo[] outItems = null;
            MCItemInfo[] items = new MCItemInfo[] { info };
            if (bLock)
                return m_refClient.LockItems(ref outItems, items, MCTypeOfLock.UserLock);
            return m_refClient.UnlockItems(ref outItems, items, MCTypeOfLock.UserLock);
        }

        /// <summary>
        /// A context path, when given, is set before the transaction is opened.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool OpenTransaction(bool bWrite, string refstrContext)
        {
            if (refstrContext != null && !ProcessStatus(Client().SetTransactionContext(refstrContext)))
                return false;

            return ProcessStatus(Client().OpenTransaction(bWrite ? MCTransactionTypes.Write : MCTransactionTypes.Read));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CommitTransaction()
        {
            return ProcessStatus(Client().CommitTransaction());
        }

        /// <summary>
        /// True when the call succeeded. Otherwise its message and each conflict (code, model,
        /// message) go to the trace log, and the caller does not go ahead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ProcessStatus(MCErrorStatus refStatus)
        {
            if (refStatus.Succeed)
                return true;

            System.Diagnostics.Trace.TraceWarning("{0}: {1}", (MCErrorCode)refStatus.ErrorType, refStatus.Message);
            if (refStatus.Conflicts != null)
            {
                foreach (MCConflict conflict in refStatus.Conflicts)
                    System.Diagnostics.Trace.TraceWarning("{0} {1}: {2}", (MCErrorCode)conflict.ConflictCode, conflict.ModelName, conflict.Message);
            }
            return false;
        }

        private CMathCADServiceClient Client()
        {
            if (!IsConnected())
                throw new InvalidOperationException("No session with the application service.");
            return m_refClient;
        }
    }
}
