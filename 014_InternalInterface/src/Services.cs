using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Collections;
using System.Runtime.Serialization;
using System.IO;
using Valbeza.Nimbus.ClientServices.DataContract.Messaging;

namespace InternalInterface
{
    /// <summary>
    /// Gateway-side session contract. IErrorInfo is listed again although IConnectionAware already
    /// brings it in; C# allows the duplicate and it adds no members.
    /// </summary>
    public interface IAppSession : IConnectionAware, IErrorInfo, IItemInfoProducer,
        ILockProducer, IFolderContent, IItemInfoConsumer, IRenameInfoConsumer, IModelStatusConsumer, 
        ISessionContext, IMessageTransactional, IMessageTransactional2, IFileOpen,
        IIndexedParameter, ISessionExtention
    {
        Guid SessionId { get; }
        IErrorStatus ClearTransactionMessages();
        IErrorStatus SetTransactionContext(IContext path);
        IErrorStatus GetUsers(out IUserData[] userList);
        IErrorStatus GetAttributes(string dirPath, out Dictionary<string, IAttrData[]> attributeList);
        IErrorStatus GetFolderList(string dirPath, out IItemInfo[] folderList);
        IErrorStatus SetPDMData(Dictionary<ILocalName, Stream> pdmDataMap);
        IErrorStatus SetSessionInfo(IBulkSessionInfo sessionInfo);
        IErrorStatus GetSessionInfo(String sessionName, out List<IBulkSessionInfo> sessionList);
        IErrorStatus GetBulkLoadSessionContent(String sessionName, out Stream stream);
        IErrorStatus GetReportInfo(String sessionName, out List<IBulkLoadReport> reportList);
        /// <summary>
        /// Splits piNames into three output lists. A name may appear in none of them.
        /// </summary>
        IErrorStatus GetExistingPiNames(IEnumerable<string> piNames, out List<string> existingNames, out List<string> ghostNames, out List<string> lockedNames);
    }
    
   public interface IAppSessionInfo 
    {
        Guid SessionId { get; }
        IPDMAuthoringAppInfo ApplicationInfo { get; }
    }

#if false // copy left out of the build: OpenConfig is built from CommonDefinitions.cs
    /// <summary>
    /// Sent over WCF as a DataContract. Renaming or removing members changes the wire values that
    /// the other side must accept.
    /// </summary>
    [DataContract]
    public enum OpenConfig
    {
        [EnumMember()]
        Latest
        ,[EnumMember()]
        AsStored
        ,[EnumMember()]
        LatestReleased

    }
#endif

    public interface ISerializeManager
    {
        ErrorType GetIndexedParameters(out IIndexedParameter param);
        ErrorType StoreIndexedParameters(IIndexedParameter param);

        /// <summary>
        /// packageKey is the string key used in ISyncPackageManifest.Packages.
        /// </summary>
        ErrorType GetSyncPackage(string packageKey, out ISyncPackage package);
        ErrorType StoreSyncPackage(ISyncPackage package);
        ErrorType RemoveSyncPackage( ISyncPackage package);
        ErrorType StoreSyncPackageManifest(ISyncPackageManifest manifest );
        ErrorType InstantiatePackageManifest(out ISyncPackageManifest manifest);

        ErrorType DiscoverM020Upgrade(out ISyncPackage UpgradePackage);
        ErrorType RemoveM020SyncPackage();
    }

    public interface IBrowser
    {
        /// <summary>
        /// nRow and nCol address a cell in the current listing; GetRowCount gives the row bound.
        /// </summary>
        ErrorType GetCellValue(IPDMTableConfigColumn colInfo, string entryName, int nRow, int nCol, out string label, out object cellValue);
        ErrorType GetEntryName(int nRow, out IItemInfo entryName);
        string Protocol { get;}
        int GetRowCount();
    }

    public interface IFileDownload
    {
        string CachePath { get;}
        /// <summary>
        /// Cache files are addressed by Guid. ExistsFile returns the path of an existing file, and
        /// CreateFile returns the path of a new one.
        /// </summary>
        ErrorType ExistsFile(Guid fileGuid, out string cachePath);
        ErrorType CreateFile(Guid fileGuid, out string cachePath);
    }

    public interface IFileOpen
    {
        IErrorStatus OpenForRead(IItemInfo name, out string cachePath);
        IErrorStatus OpenForWrite(IItemInfo name, out string cachePath);
        IErrorStatus FileOperation(ILocalName name, PDMFileOperationActions nAction);
    }

    public interface IFolderContent
    {
        IErrorStatus GetSelectedtableConfig(out IPDMTableConfig cfg);
        IErrorStatus GetTableConfigs(out IList<IPDMTableConfig> configs);
        /// <summary>
        /// Also returns the attribute columns (tableConfig) that the items were fetched with, so
        /// the caller can lay out a table.
        /// </summary>
        IErrorStatus GetFolderItems(ILocalName name, string filter, PDMBrowserOpenMode mode, out IItemInfo[] items, out PDMAttrIndex[] tableConfig);
    }

    public interface IItemInfoConsumer
    {
        /// <summary>
        /// Saves one item together with its dependencies and instances. Failures come back per item
        /// in errors.
        /// </summary>
        IErrorStatus SaveItemInfo(ILocalName name, IItemInfo item, IItemInfo[] depList, IItemInfo[] instList, out IItemInfo[] errors);
        IErrorStatus SaveItemInfo(IItemInfo[] names);
        IErrorStatus SynchronizeContent(bool bNow);
    }

    public interface IItemInfoProducer
    {
        IErrorStatus GetItemInfo(ILocalName name, out IItemInfo item, out IItemInfo[] depList, out IItemInfo[] instList);
        IErrorStatus GetItemInfo(ILocalName name, out IItemInfo item);
        IErrorStatus LookUpItemInfo(ILocalName name, out IItemInfo item);
        IErrorStatus LookupItemInfos(ILocalName[] names, out IItemInfo[] infos);
    }

    public interface IItemRegistry
    {
        /// <summary>
        /// Marks the given session as the one that controls its items. UnsetControlSession reverses
        /// this.
        /// </summary>
        IErrorStatus SetControlSession(IAppSessionInfo sessionInfo);
        IErrorStatus UnsetControlSession(IAppSessionInfo sessionInfo);
        IErrorStatus GetItemsInSession(IAppSessionInfo sessionInfo, IItemInfo[] inItems, out IItemInfo[] outItems);
    }

    public interface ILocalCache : IFileDownload
    {
        ErrorType OpenForRead(Guid fileGuid, out string cachePath);
        /// <summary>
        /// OpenForWrite returns a new file Guid for the name. This Guid is the key used by the
        /// Guid-based members of this interface.
        /// </summary>
        ErrorType OpenForWrite(ILocalName name, out Guid fileGuid, out string cachePath);
        ErrorType CloseFile(ILocalName name);
        /// <summary>
        /// Both files are addressed by Guid. TransferFile and CloneFile are distinct operations.
        /// </summary>
        ErrorType TransferFile(Guid sorceFileGuid, Guid destFileGuid);
        ErrorType CloneFile(Guid sourceFileGuid, Guid destFileGuid);
        ErrorType BackupFile(IContentInfo info);
        ErrorType RecoverFileSynchronously(IContentInfo info);
        ErrorType CopyFile(IContentInfo info);
        /// <summary>
        /// bCommit selects the commit path of the copy.
        /// </summary>
        ErrorType CopyFiles(bool bCommit);
        ErrorType ClearLocalCacheSynchronously();
        ErrorType ClearUnsynchronizedFilesAreaSynchronously();
        string StoragePath { get;}
        string RootPath { get;}
        string UnSynchronizedFilesPath { get;}
    }

    public interface ILockProducer
    {
        /// <summary>
        /// message carries a summary item alongside the per-item results in outInfo.
        /// </summary>
        IErrorStatus GetItemsStatus(IItemInfo[] names, PDMTypeOfStatus status, out IItemInfo[] outInfo, out IItemInfo message);
        IErrorStatus LockItems(IItemInfo[] names, PDMTypeOfLock action, out IItemInfo[] outInfo);
        IErrorStatus UnlockItems(IItemInfo[] names, PDMTypeOfLock action, out IItemInfo[] outInfo);
        /// <summary>
        /// Reserves names before items are created. UnreserveNames releases them.
        /// </summary>
        IErrorStatus ReserveNames(ILocalName[] name, out IItemInfo[] errors);
        IErrorStatus UnreserveNames(ILocalName[] name, out IItemInfo[] errors);
    }

    public interface IMessageTransactional
    {
        IErrorStatus OpenTransaction(TransactionTypes type);
        IErrorStatus TestTransaction(out List<PDMTransactionMessage> messages);
        IErrorStatus CommitTransaction(out List<PDMTransactionMessage> messages);
        IErrorStatus AbortTransaction(out List<PDMTransactionMessage> messages);
    }

    public interface IMessageTransactional2
    {
        /// <summary>
        /// When waitFlag is set, syncWaiter allows waiting for the sync that follows the commit.
        /// </summary>
        IErrorStatus CommitTransaction(bool waitFlag, out List<PDMTransactionMessage> messages, out SyncWait syncWaiter);
        TransactionTypes SessionTransactionType { get;}
    }

    public interface IModelStatusConsumer
    {
        IErrorStatus AcknowledgeModelState(IItemInfo[] modelNames, PDMModelStatusType modelStatus);
    }

    public interface INotificationManagerFactory
    {
        ErrorType CreateNotificationManager(IEventManager eventManager, out INotificationManager notificationManager);
    }

    public interface IPDMDispatchRequestProcessor
    {
        string GetURLTemplate(DispatchRequestType key);
    }

    public interface IPIMessageTransporter
    {
        /// <summary>
        /// The same method subscribes or unsubscribes, depending on the unsubscribe flag.
        /// </summary>
        IErrorStatus Subscribe(List<long> piids, bool unsubscribe);
        IErrorStatus Unsubscribe(List<long> piids);
        IErrorStatus UnsubscribeAll();
        IErrorStatus CreateAndSendMessage(IItemInfo[] itemInfos, EventAction action, EventCondition eventCondition);
        IErrorStatus Send(List<TeamMessage> messages);
        IErrorStatus Extract(out List<TeamMessage> messages);
        /// <summary>
        /// Start and End bracket a period in which subscriptions are cached; IsCacheSubscriptions
        /// reports whether one is open.
        /// </summary>
        bool StartCacheSubscriptions();
        bool EndCacheSubscriptions();
        bool IsCacheSubscriptions();
    }

    public interface IRenameInfoConsumer
    {
        IErrorStatus GetRenameInfos(IItemInfo[] itemInfos, out IRenameInfo[] infos);
        IErrorStatus ClearRenameInfos();
    }

    public interface IServiceManager
    {
        ErrorType Start();
        /// <summary>
        /// ver selects the interface version to check or start.
        /// </summary>
        bool IsInterfaceRunning(int ver);
        ErrorType StartService(int ver);
        ErrorType StartService(string serviceName, string serverUrl, out ServiceInfo serviceInfo);
        bool IsAppServiceRunning(string serviceName, out ServiceInfo serviceInfo);
        /// <summary>
        /// waitInSeconds bounds how long shutdown waits.
        /// </summary>
        void ShutDown(int waitInSeconds);
    }

    public interface ISessionContext
    {
        IPDMUserInfo UserInfo { get;}
        IPDMAuthoringAppInfo ApplicationInfo { get;}
        IPDMServerInfo ServerInfo { get;}
    }

    public interface ISessionExtention
    {
        IErrorStatus GetAutoNumber(int numModels, out string[] names);
    }

    /// <summary>
    /// Session-level mirrors of IFileOpen, IItemInfoConsumer and related interfaces, with matching
    /// signatures, implemented by ISrvSession.
    /// </summary>
    public interface ISessionFileOpen
    {
        IErrorStatus OpenForRead(IItemInfo name, out string cachePath);
        IErrorStatus OpenForWrite(IItemInfo name, out string cachePath);
        IErrorStatus FileOperation(ILocalName name, PDMFileOperationActions nAction);
    }

    public interface ISessionItemInfoConsumer
    {
        IErrorStatus SaveItemInfo(ILocalName name, IItemInfo item, IItemInfo[] depList, IItemInfo[] instList, out IItemInfo[] errors);
        IErrorStatus SaveItemInfo(IItemInfo[] names);
        IErrorStatus SynchronizeContent(bool bNow);
    }

    public interface ISessionItemInfoProducer
    {
        IErrorStatus GetItemInfo(ILocalName name, out IItemInfo item, out IItemInfo[] depList, out IItemInfo[] instList);
        IErrorStatus GetItemInfo(ILocalName name, out IItemInfo item);
        IErrorStatus GetItemInfos(ILocalName[] names, out IItemInfo[] items);
        IErrorStatus LookUpItemInfo(ILocalName name, out IItemInfo item);
        IErrorStatus LookupItemInfos(ILocalName[] name, out IItemInfo[] item);
    }

    public interface ISessionLocalFileOpen
    {
        IErrorStatus GetItemInfo(IDependencyGraph graph, ILocalName name, out IItemInfo item, out IItemInfo[] depList, out IItemInfo[] instList);
        /// <summary>
        /// item is passed by ref, so the call may replace the caller's item with updated metadata.
        /// </summary>
        IErrorStatus OpenForRead(IDependencyGraph context, ILocalName name, ref IItemInfo item, out string cachePath);
        IErrorStatus ReleaseDownloadContext(IDependencyGraph downloadContext);
        /// <summary>
        /// graphIn seeds the request. The returned graphOut is what ReleaseDownloadContext later
        /// expects.
        /// </summary>
        IErrorStatus GetDownloadContext(IDependencyGraph graphIn, out IDependencyGraph graphOut);
        IErrorStatus OpenForWrite(ILocalName name, ref IItemInfo item, out string cachePath);
    }

    public interface ISessionLocalLockProducer
    {
        IErrorStatus LockItem(IItemInfo item, PDMTypeOfLock action, out IItemInfo outInfo);
        IErrorStatus UnlockItem(IItemInfo item, PDMTypeOfLock action, out IItemInfo outInfo);
        IErrorStatus GetItemsStatus(IItemInfo[] names, PDMTypeOfStatus status, out IItemInfo[] outInfo, out IItemInfo message);
        IErrorStatus LockItems(IItemInfo[] names, PDMTypeOfLock action, out IItemInfo[] outInfo);
        IErrorStatus UnlockItems(IItemInfo[] names, PDMTypeOfLock action, out IItemInfo[] outInfo);
        IErrorStatus ReserveNames(ILocalName[] name, out IItemInfo[] errors);
        IErrorStatus UnreserveNames(ILocalName[] name, out IItemInfo[] errors);
    }

    public interface ISessionModelStatusConsumer
    {
        IErrorStatus AcknowledgeModelState(IItemInfo[] modelNames, PDMModelStatusType modelStatus);
    }

    public interface ISessionRenameInfoConsumer
    {
        IErrorStatus GetRenameInfos(IItemInfo[] itemInfos, out IRenameInfo[] infos);
        IErrorStatus ClearRenameInfos();
    }

#if false // copies left out of the build: built from ISrvAdapter.cs, ISrvSession.cs (both fuller), ITokenBrowser.cs, ITokenBrowserProducer.cs, ITransactional.cs and CommonDefinitions.cs (MessageType)
    /// <summary>
    /// Server adapter: the lowest contract here, talking to the server on behalf of a session.
    /// </summary>
    public interface ISrvAdapter : IConnectionAware, IErrorInfo, IServerContext
    {
        IErrorStatus GetUsers(out IUserData[] userList);
        IErrorStatus GetAttributes(string dirPath, out Dictionary<string, IAttrData[]> attributeList);
        IErrorStatus GetFolderList(string dirPath, out IItemInfo[] folderList);
        IErrorStatus GetBulkLoadSessionContent(string sessionName, out Stream stream);
        IErrorStatus GetReportInfo(string sessionName, out List<IBulkLoadReport> reportList);
        IErrorStatus GetSessionInfo(string sessionName, out List<IBulkSessionInfo> sessionList);
        IErrorStatus GetExistingPiNames(IEnumerable<string> piNames, out List<string> existingNames, out List<string> ghostNames, out List<string> lockedNames);
        ILocalName GetLocalName(string path);
        IErrorStatus VerifyServerUrl(string serverURL);
        IErrorStatus GetProperty(ParamIndex idx, out object prop);
        IErrorStatus GetFolderItems(ILocalName name, string filter, out IItemInfo[] items);
        /// <summary>
        /// Returns the server-assigned session id through sessionId.
        /// </summary>
        IErrorStatus Connect(IPDMServerInfo serverInfo, IPDMAuthoringAppInfo appInfo, IPDMUserInfo userInfo, out Guid sessionId);
        UserPermission GetUserPermission();
        IErrorStatus GetTableConfig(string configName, out PDMAttrIndex[] tableConfig);
        IErrorStatus GetTableConfigs(out IList<IPDMTableConfig> configs);
        IErrorStatus DownloadContent(ILocalName name, Guid guid, string path);
        IErrorStatus DownloadMetadata(ILocalName name, out IItemInfo item);
        IErrorStatus GetFTStructure(long FtvId, out IItemInfo info);
        IErrorStatus DownloadSeedItems(IDependencyGraph downloadContext, IItemInfo[] items, out IItemInfo[] itemsOut, out IItemInfo[] depsOut, out IItemInfo[] libsOut);
        IErrorStatus ReleaseDownloadContext(IDependencyGraph downloadContext);
        /// <summary>
        /// bImmediate selects whether the download happens now.
        /// </summary>
        IErrorStatus DownloadFile(IDependencyGraph graph, IRemoteToLocalFilePath files, bool bImmediate);
        IErrorStatus LockItems(IItemInfo[] names, PDMTypeOfLock action, out IItemInfo[] info);
        IErrorStatus GetItemInfos(IItemInfo[] names, out IItemInfo[] info);
        IErrorStatus GetAutoNumber(int models, string contextPath, out string[] names);
        IErrorStatus UploadBulkPackage(ISyncPackage package, ILocalCache cache, out IItemInfo[] resultSet);
        IErrorStatus UploadContent(IItemInfo[] synchronize, IItemInfo[] asStored, ILocalCache cache, out IItemInfo[] infos);
        IErrorStatus UnlockItems(IItemInfo[] names, PDMTypeOfLock action, out IItemInfo[] info);
        IErrorStatus LookUpItemInfo(ILocalName name, out IItemInfo item);
        IErrorStatus GetListOfLockedItems(out IItemInfo[] info);
        IErrorStatus SearchFolderItems(ILocalName name, string filter, out IItemInfo[] items, out PDMAttrIndex[] tableConfig);
        IErrorStatus UpdateItemsStatusOnServer(IItemInfo[] items, SynchStatus synchState);
        IErrorStatus LookupItemInfos(ILocalName[] names, out IItemInfo[] infos);
        IErrorStatus SendMessages(List<TeamMessage> messages);
        IErrorStatus SubscribeForMessages(List<long> piids);
        IErrorStatus UnsubscribeForMessages(List<long> piids);
        IErrorStatus UnsubscribeAllForMessages();
    }

    /// <summary>
    /// Server-side session. It combines lookups, locking, transactions, sync packages and messaging
    /// behind one object.
    /// </summary>
    public interface ISrvSession : IConnectionAware, IErrorInfo, ISessionItemInfoProducer,
        ISessionLocalLockProducer, IFolderContent, ISessionItemInfoConsumer, ISessionRenameInfoConsumer,
        ISessionModelStatusConsumer, ISessionFileOpen, ISessionLocalFileOpen, IServerContext, ITransactional,
        IIndexedParameter, ISessionExtention, IEventProducer, IItemRegistry, IPIMessageTransporter
    {
        IErrorStatus Connect(IPDMServerInfo serverInfo, IPDMAuthoringAppInfo appInfo, IPDMUserInfo userInfo);
        /// <summary>
        /// Merges the package into the in-work package and returns the merged result.
        /// AbandonInWorkPackage discards it.
        /// </summary>
        IErrorStatus AddToInWorkPackage(ISyncPackage package, out ISyncPackage mergedSyncPackage);
        /// <summary>
        /// Creates a package from the in-work state and returns its id.
        /// </summary>
        IErrorStatus PushSyncPackageToManifest(PackageProcessingOptions packageOption, IPDMAuthoringAppInfo creatingApplication, out Guid packageId);
        IErrorStatus QueueSyncPackageToManifest(ISyncPackage package, IPDMAuthoringAppInfo creatingApplication);
        IErrorStatus AbandonInWorkPackage();
        bool IsItemSynchronized(ILocalName name);
        UserPermission GetUserPermission();
        /// <summary>
        /// itemInfo is passed by ref, so the copied attributes land in the caller's variable.
        /// </summary>
        IErrorStatus CopyExtendedAttributes(ref IItemInfo itemInfo);
        IErrorStatus GetUsers(out IUserData[] userList);
        IErrorStatus GetAttributes(string dirPath, out Dictionary<string, IAttrData[]> attributeList);
        IErrorStatus GetFolderList(string dirPath, out IItemInfo[] folderList);
        IErrorStatus SetPDMData(Dictionary<ILocalName, Stream> pdmDataMap);
        IErrorStatus SetSessionInfo(IBulkSessionInfo sessionInfo);
        IErrorStatus GetSessionInfo(string sessionName, out List<IBulkSessionInfo> sessionList);
        IErrorStatus GetBulkLoadSessionContent(string sessionName, out Stream stream);
        IErrorStatus GetReportInfo(string sessionName, out List<IBulkLoadReport> reportList);
        IErrorStatus GetExistingPiNames(IEnumerable<string> piNames, out List<string> existingNames, out List<string> ghostNames, out List<string> lockedNames);
        IErrorStatus GetFamilyTableStructure(long FtvId, out IItemInfo info);
    }

    public interface ITokenBrowser
    {
        /// <summary>
        /// dirToken names a browser opened through ITokenBrowserProducer.GetBrowser. After
        /// CloseBrowser the token is no longer usable.
        /// </summary>
        IErrorStatus GetCellValue(IPDMTableConfigColumn colInfo, string dirToken, string entryName, int nRow, int nCol, out string label, out object cellValue);
        IErrorStatus GetCellValue(string dirToken, string entryName, int nRow, int nCol, out string label);
        IErrorStatus GetEntryName(string dirToken, int nRow, out IItemInfo entryName);
        IErrorStatus GetRowCount(string dirToken, out int nRowCount);
    }

    public interface ITokenBrowserManager : ITokenBrowserProducer, ITokenBrowser, IFolderContent
    {
        IAppSession AppSession { set;}
    }

    public interface ITokenBrowserProducer
    {
        IBrowser GetBrowser(string dirToken);
        IBrowser GetBrowser(PDMBrowserType type, string protocol, IItemInfo[] items, PDMAttrIndex[] tableConfig);
        IErrorStatus GetBrowser(string signature, ILocalName name, string filter, PDMBrowserOpenMode mode, out PDMBrowserOpenRes dirToken);
        IErrorStatus CloseBrowser(string dirToken);
        /// <summary>
        /// Closes every browser this producer opened.
        /// </summary>
        void FreeAll();
    }

    public interface ITransactional
    {
        IErrorStatus OpenTransaction(TransactionTypes type);
        IErrorStatus TestTransaction(out IItemInfo[] errors);
        IErrorStatus CommitTransaction();
        IErrorStatus CommitTransaction(out Guid packageId);
        IErrorStatus AbortTransaction();
    }

    #region Enum MessageType custom for INF and SE formats
    /// <summary>
    /// A plain enum with no DataContract, so it is not part of the WCF wire contract.
    /// </summary>
    public enum MessageType
    {
        NA,
        Info,
        Warning,
        Conflict,
        Error,
        FatalError
    } 
    #endregion
#endif
}
