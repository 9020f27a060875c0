// Stand-in for the application service (IMathcadAppService, served by the agent outside this
// project) that the add-in's communicator (015) talks to over a named pipe. The files below one
// folder are the server's items:
//
//   mono AppService.exe store=DIR [address=net.pipe://localhost/AppService]
//
// An item's content is its file, its extended attributes the file NAME.attributes beside it.
// Reads are copied into a cache folder; a write goes to a cache file that the commit copies back
// into the store, after which the client is told UploadCompleted. Locks belong to the user who
// took them. Calls the add-in does not make answer NotImplemented.
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Threading;
using MathCadOBVITECClientLib;

namespace AppService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    class AppService : IMathcadAppService
    {
        static string s_store;
        static string s_cache;
        static readonly Dictionary<string, string> s_locks = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        string m_user;
        MCTransactionTypes m_transaction;
        readonly List<Tuple<string, string, MCContentType>> m_writes = new List<Tuple<string, string, MCContentType>>();

        static void Main(string[] args)
        {
            var settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                if (eq > 0)
                    settings[arg.Substring(0, eq)] = arg.Substring(eq + 1);
            }
            string address;
            if (!settings.TryGetValue("store", out s_store))
            {
                Console.Error.WriteLine("usage: AppService.exe store=DIR [address=net.pipe://localhost/AppService]");
                Environment.Exit(2);
            }
            if (!settings.TryGetValue("address", out address))
                address = "net.pipe://localhost/AppService";
            s_store = Path.GetFullPath(s_store);
            s_cache = Path.Combine(Path.GetTempPath(), "AppService");

            var host = new ServiceHost(typeof(AppService));
            host.AddServiceEndpoint(typeof(IMathcadAppService), new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport), address);
            host.Open();
            Console.WriteLine("serving " + s_store + " on " + address);
            Thread.Sleep(Timeout.Infinite);
        }

        static MCErrorStatus Status(MCErrorCode code, string message)
        {
            return new MCErrorStatus { ErrorType = (int)code, Message = message };
        }

        static MCErrorStatus Done()
        {
            return Status(MCErrorCode.NoError, null);
        }

        static MCErrorStatus NotImplemented()
        {
            return Status(MCErrorCode.NotImplemented, "not served by the stand-in");
        }

        /// <summary>
        /// "/a/b.xmcd" for a server path or a URL, absolute or relative to the server.
        /// </summary>
        static string ServerPath(string url)
        {
            Uri uri;
            string path = Uri.TryCreate(url, UriKind.Absolute, out uri) && !uri.IsFile ? uri.AbsolutePath : url;
            return "/" + Uri.UnescapeDataString(path).Replace('\\', '/').Trim('/');
        }

        static string StoreFile(string serverPath, MCContentType type)
        {
            string file = Path.Combine(s_store, serverPath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
            return type == MCContentType.isExtendedAttributes ? file + ".attributes" : file;
        }

        static string CacheFile(string file)
        {
            string dir = Path.Combine(s_cache, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, Path.GetFileName(file));
        }

        MCItemInfo Describe(string serverPath)
        {
            string file = StoreFile(serverPath, MCContentType.isPrimaryContent);
            bool isFolder = Directory.Exists(file);
            if (!isFolder && !File.Exists(file))
                return null;

            string name = serverPath.Substring(serverPath.LastIndexOf('/') + 1);
            string owner;
            bool locked = s_locks.TryGetValue(serverPath, out owner);
            return new MCItemInfo
            {
                Name = name,
                Title = name,
                Path = serverPath.Substring(0, serverPath.Length - name.Length),
                ServerUrl = serverPath,
                IsFolder = isFolder,
                IsReadOnly = !isFolder && (File.GetAttributes(file) & FileAttributes.ReadOnly) != 0,
                PrimaryContentSize = isFolder ? 0 : new FileInfo(file).Length,
                LastModification = File.GetLastWriteTimeUtc(file),
                AuthApplType = MCAuthoringApplicationType.Mathcad,
                UserLocked = locked,
                IsLockOwner = locked && owner == m_user,
                LockOwner = owner,
            };
        }

        public MCErrorStatus Connect(ref Guid retId, MCServerInfo serverInfo, MCAuthoringAppInfo appInfo, MCUserInfo userInfo, Guid sessionId)
        {
            m_user = userInfo.ApplUserId;
            retId = sessionId == Guid.Empty ? Guid.NewGuid() : sessionId;
            Console.WriteLine("{0} connected with {1} {2} for {3}", m_user, appInfo.ApplName, appInfo.ApplVersion, serverInfo.ServerURL);
            return Done();
        }

        public MCErrorStatus Disconnect()
        {
            AbortTransaction();
            Console.WriteLine("{0} disconnected", m_user);
            return Done();
        }

        public MCErrorStatus GetItemInfo(ref MCItemInfo info, string url)
        {
            info = Describe(ServerPath(url));
            return info != null ? Done() : Status(MCErrorCode.NotFound, url);
        }

        public MCErrorStatus OpenForRead(ref string cachePath, string path, MCContentType contentType)
        {
            string file = StoreFile(ServerPath(path), contentType);
            if (!File.Exists(file))
                return Status(MCErrorCode.NotFound, path);

            cachePath = CacheFile(file);
            File.Copy(file, cachePath);
            return Done();
        }

        public MCErrorStatus OpenForWrite(ref string destPath, string modelToSave, MCContentType contentType)
        {
            if ((m_transaction & MCTransactionTypes.Write) == 0)
                return Status(MCErrorCode.NoTransactionIsOpened, modelToSave);

            string serverPath = ServerPath(modelToSave);
            string owner;
            if (s_locks.TryGetValue(serverPath, out owner) && owner != m_user)
                return Status(MCErrorCode.AlreadyLocked, modelToSave + " is locked by " + owner);

            string file = StoreFile(serverPath, contentType);
            destPath = CacheFile(file);
            if (File.Exists(file))
                File.Copy(file, destPath);
            m_writes.Add(Tuple.Create(destPath, serverPath, contentType));
            return Done();
        }

        public MCErrorStatus LockItems(ref MCItemInfo[] outItems, MCItemInfo[] appItems, MCTypeOfLock action)
        {
            return ChangeLocks(ref outItems, appItems, true);
        }

        public MCErrorStatus UnlockItems(ref MCItemInfo[] outItems, MCItemInfo[] appItems, MCTypeOfLock action)
        {
            return ChangeLocks(ref outItems, appItems, false);
        }

        MCErrorStatus ChangeLocks(ref MCItemInfo[] outItems, MCItemInfo[] appItems, bool bLock)
        {
            var conflicts = new List<MCConflict>();
            outItems = new MCItemInfo[appItems.Length];
            for (int i = 0; i < appItems.Length; i++)
            {
                string serverPath = ServerPath(appItems[i].ServerUrl);
                string owner;
                bool locked = s_locks.TryGetValue(serverPath, out owner);
                MCErrorCode code = MCErrorCode.NoError;
                if (Describe(serverPath) == null)
                    code = MCErrorCode.NotFound;
                else if (locked && owner != m_user)
                    code = bLock ? MCErrorCode.AlreadyLocked : MCErrorCode.NotLockedByRequester;
                else if (!bLock && !locked)
                    code = MCErrorCode.NothingToUnlock;
                else if (bLock)
                    s_locks[serverPath] = m_user;
                else
                    s_locks.Remove(serverPath);

                if (code != MCErrorCode.NoError)
                    conflicts.Add(new MCConflict { ConflictCode = (int)code, ModelName = appItems[i].Name, Message = owner });
                outItems[i] = Describe(serverPath) ?? appItems[i];
            }
            if (conflicts.Count == 0)
                return Done();

            MCErrorStatus status = Status(bLock ? MCErrorCode.LockError : MCErrorCode.UpdateStatusError, null);
            status.Conflicts = conflicts.ToArray();
            return status;
        }

        public MCErrorStatus OpenTransaction(MCTransactionTypes txnType)
        {
            if (m_transaction != MCTransactionTypes.NoTransaction)
                return Status(MCErrorCode.TransactionIsAlreadyOpened, null);

            m_transaction = txnType;
            return Done();
        }

        public MCErrorStatus CommitTransaction()
        {
            if (m_transaction == MCTransactionTypes.NoTransaction)
                return Status(MCErrorCode.NoTransactionIsOpened, null);

            var items = new List<MCItemInfo>();
            foreach (Tuple<string, string, MCContentType> write in m_writes)
            {
                string file = StoreFile(write.Item2, write.Item3);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.Copy(write.Item1, file, true);
                if (write.Item3 == MCContentType.isPrimaryContent)
                    items.Add(Describe(write.Item2));
            }
            m_writes.Clear();
            m_transaction = MCTransactionTypes.NoTransaction;
            if (items.Count > 0)
                OperationContext.Current.GetCallbackChannel<IMathcadAppServiceCallback>().ModelsModifiedOnServer(items.ToArray(), MCNotificationReason.UploadCompleted);
            return Done();
        }

        public MCErrorStatus AbortTransaction()
        {
            m_writes.Clear();
            m_transaction = MCTransactionTypes.NoTransaction;
            return Done();
        }

        public MCErrorStatus GetAutoNumber(ref string number) { return NotImplemented(); }
        public MCErrorStatus GetItemDependency(ref MCItemInfo item, ref MCItemInfo[] depList, string path) { return NotImplemented(); }
        public MCErrorStatus GetFolderItems(ref MCItemInfo[] outItems, string path) { return NotImplemented(); }
        public MCErrorStatus LibrarySearch(ref MCItemInfo appItem, string name) { return NotImplemented(); }
        public MCErrorStatus ModelClosed(MCItemInfo[] appItems) { return NotImplemented(); }
        public MCErrorStatus ReserveNames(ref MCItemInfo[] outItems, string[] names) { return NotImplemented(); }
        public MCErrorStatus UnreserveNames(ref MCItemInfo[] outItems, string[] names) { return NotImplemented(); }
        public MCErrorStatus GetItemsStatus(ref MCItemInfo[] outItems, MCItemInfo[] appItems, MCTypeOfStatus action) { return NotImplemented(); }
        public MCErrorStatus SaveItemDependency(MCItemInfo model, MCItemInfo[] depList) { return NotImplemented(); }
        public MCErrorStatus SaveModel() { return NotImplemented(); }
        public MCErrorStatus SetAssociation(string childItem, string parentModel) { return NotImplemented(); }
        public MCErrorStatus SetTransactionContext(string path) { return NotImplemented(); }
        public MCErrorStatus IsInTransaction(ref bool InTrxn, MCTransactionTypes type) { return NotImplemented(); }
        public MCErrorStatus TestTransaction() { return NotImplemented(); }
        public MCErrorStatus GetSynchronizationPolicy(ref bool isOnDemand) { return NotImplemented(); }
        public MCErrorStatus SetSynchronizationPolicy(bool isOnDemand) { return NotImplemented(); }
        public MCErrorStatus SynchronizeContent() { return NotImplemented(); }
    }
}
