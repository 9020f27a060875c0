/*
 * Declares the contracts that the rest of the program codes against; no logic lives here. Most
 * calls report results through IErrorStatus or ErrorType values, and IErrorInfo keeps the most
 * recent failure. IServerContext ties a session Guid to user and server info. Item data travels as
 * IItemInfo records keyed by PDMAttrIndex, and dependency, family-table, content, audit and
 * sync-package contracts are all built from them. IEventManager combines the participant and
 * listener roles to route events between producers.
 */
using System.Collections.Generic;
using System.Collections;
using System.Security;
using System;
using System.ServiceModel;
using System.IO;
using System.Threading;

namespace InternalInterface
{
    #region Interface Definitions
    /// <summary>
    /// Succeed has no setter, so an implementation has to work it out itself, while ErrorCode and
    /// Message stay writable after construction.
    /// </summary>
    public interface IErrorStatus
    {
        ErrorType ErrorCode { get; set; }
        string Message { get; set; }
        bool Succeed { get;}
        long ServerOperTime { get; set; }
    }

    /// <summary>
    /// Exposes the most recent failure three ways: as an enum, as text and as an error-code string,
    /// plus the exception when there is one.
    /// </summary>
    public interface IErrorInfo
    {
        ErrorType LastError { get; }
        string LastErrorMessage { get;}
        string LastErrorCode { get; }
        Exception LastException { get; }
    }

    public interface IServerContext
    {
        IPDMUserInfo UserInfo { get; }
        IPDMServerInfo ServerInfo { get; }
        Guid SessionInstanceId { get; }
    }

    /// <summary>
    /// Disconnect returns nothing, so any failure there can only surface through the inherited
    /// IErrorInfo members or as an exception.
    /// </summary>
    public interface IConnectionAware : IErrorInfo
    {
        bool IsAlive  { get; }
        IErrorStatus CheckConnection();
        void Disconnect();
    }

    /// <summary>
    /// GetHashCode and Equals are already public on object, so any class meets these members
    /// without overriding them and then gets reference equality.
    /// </summary>
    public interface IContext
    {
        string Path { get;}
        int GetHashCode();
        bool Equals(object name);
    }

    public interface IServerName
    {
        string Alias { get; }
        string Url { get;}
    }

    /// <summary>
    /// Path and LibraryName are the only settable members. Clone comes from ICloneable and returns
    /// object, so callers must cast the result back to ILocalName.
    /// </summary>
    public interface ILocalName : ICloneable
    {
        bool IsFolder { get;}
        bool IsRoot { get;}
        bool IsEmptyPath { get;}
        string Path { get;set;}
        string Name { get;}
        string Ext { get;}
        string NameExt { get;}
        string EntryName { get;}
        string LibraryName { get;set;}
        string NameVersion { get;}

        ILocalName Content { get;}

        int GetHashCode();
        bool Equals(object name);
    }

    public interface IRenameInfo
    {
        ILocalName OldName { get;}
        ILocalName NewName { get;}
        string OldNameAsString { get;}
        string NewNameAsString { get;}
    }

    /// <summary>
    /// GetEnumerator is non-generic, so foreach works through the language's pattern and yields
    /// object elements that must be cast to IItemInfo.
    /// </summary>
    public interface IDependency
    {
        bool IsAvailable(IItemInfo info);
        void Add(IItemInfo info);
        IEnumerator GetEnumerator();

        IItemInfo[] Items { get;}
    }

    /// <summary>
    /// Offers Set where IDependency offers Add, and also exposes a PivId and its own name.
    /// </summary>
    public interface IFamilyTable
    {
        long PivId { get;}
        ILocalName Name { get;}
        bool IsAvailable(IItemInfo info);
        void Set(IItemInfo info);
        IEnumerator GetEnumerator();

        IItemInfo[] Items { get;}
    }

    /// <summary>
    /// Reads and writes parameters one at a time through the indexer, or takes them all at once as
    /// a dictionary keyed by ParamIndex.
    /// </summary>
    public interface IIndexedParameter
    {
        object this[ParamIndex idx] { get; set; }
        IDictionary<ParamIndex, object> GetParamDictionary();
    }

    public interface IDependencyGraph
    {
        Guid Id { get;}
        long PivId { get;}
        string Config { get;}
        long[] PreferredFT { get;}
        PreFetchMode Options { get; set;}
        ILocalName Seed { get; }
        IItemInfo SeedInfo { get; }
    }

    /// <summary>
    /// Read-only. IsAvailable lets a caller test for an attribute before reading it through the
    /// indexer.
    /// </summary>
    public interface IItemInfo
    {
        bool IsAvailable(PDMAttrIndex idx);
        object this[PDMAttrIndex idx] { get;}
        IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Content entries are keyed by a type string, and the indexer setter replaces the entry for
    /// that key.
    /// </summary>
    public interface IContent : ICloneable
    {
        bool IsAvailable(string type);
        IContentInfo this[string type] { get; set;}
        IContentInfo[] Content { get;}
    }

    public interface IContentInfo
    {
        ILocalName Name { get;}
        Guid UniqueId { get;}
        IItemInfo ParentItem { get;}
        string Type { get;}
        string ServerPath { get;}
        bool IsUpdated { get;}
    }

    public interface IAttrData
    {
        string InternalName { get;}
        string DisplayName { get;}
        string Description { get;}
        string TypeName { get;}
    }

    public interface IUserData
    {
        string LoginName { get;}
        string DisplayName { get;}
        string SID { get;}
        int SharePointId { get;}
    }

    public interface IPDMAuthoringAppInfo
    {
        PDMAuthoringApplicationType DefaultAuthoringAppType { get;}
        string ApplName { get;}
        string ApplDateCode { get;}
        string ApplVersion { get;}
        string ApplProcessId { get;}
        string ApplPath { get;}
        string ApplConnectionString { get;}
        StringComparison StrComparison { get;}
        int GetHashCode();
        bool Equals(object name);
    }

    public interface IPDMServerInfo
    {
        string ServerName { get;}
        string ServerURL { get;}
        string ServerContext { get;}
        int GetHashCode();
        bool Equals(object name);
    }

    public interface IPDMUserInfo
    {
        string ApplUserId { get;}
        string ApplUserPw { get;}
        int GetHashCode();
        bool Equals(object name);
    }

    public interface IPDMPresenceInfo
    {
        string DisplayName { get;}
        string PresenceId { get;}
    }

    /// <summary>
    /// Columns can be reached as a collection or by int position through the indexer.
    /// </summary>
    public interface IPDMTableConfig
    {
        string Name { get;}
        string Label { get;}
        ICollection<IPDMTableConfigColumn> Columns { get;}
        IPDMTableConfigColumn this[int index] { get;}
    }

    public interface IPDMTableConfigColumn
    {
        string Name { get;}
        string Label { get;}
        int Width { get;}
        PDMTableConfigColumnType Type { get;}
    }

    public interface IRemoteToLocalFilePath
    {
        string ServerPath { get;}
        string LocalPath { get;}
    }

    public interface IBulkLoadReport
    {
        string SourcePath { get;}
        string SourceName { get;}
        string TargetName { get;}
        string TargetVersion { get;}
        string TargetLocation { get;}
        /// <summary>
        /// Nullable, so a report can carry no release state at all.
        /// </summary>
        short? TargetReleaseState { get;}
        BulkLoadStatus LoadStatus { get;}
    }

    public interface IBulkSessionInfo
    {
        Guid ID { get;}
        string Name { get;}
        string Description { get;}
        DateTime Timestamp { get;}
        string ExtensionData { get;}
        Stream Stream { get;}
    }

    /// <summary>
    /// Handler has no setter, so Combine and Remove hand back a Delegate that the caller has to
    /// keep.
    /// </summary>
    public interface IEventHandler
    {
        Type EventType { get;}
        Delegate Handler { get;}
        Delegate Combine(IEventHandler h);
        Delegate Remove(IEventHandler h);
    }

    /// <summary>
    /// IEventParticipant already extends IEventListener, so listing it again adds no members.
    /// RaiseAndWaitOneEvent takes an AutoResetEvent and returns one.
    /// </summary>
    public interface IEventManager : IEventParticipant, IEventListener
    {
        ErrorType AddEventParticipant(IEventParticipant handler);
        ErrorType AddEventHandler<T>(IEventListener listener) where T : IEventArgs;
        ErrorType RemoveEventHandler<T>(IEventListener listener) where T : IEventArgs;
        ErrorType ExecEvent(IEventProducer sender, IEventArgs e);
        ErrorType RaiseEvent(IEventProducer sender, IEventArgs e);
        ErrorType RaiseAsyncEvent(IEventProducer sender, IEventArgs e);
        ErrorType RaiseAndWaitEvent(IEventProducer sender, IEventArgs e, bool bSync);
        AutoResetEvent RaiseAndWaitOneEvent(IEventProducer sender, IEventArgs args, AutoResetEvent eventToWait, bool bSync);
    }

    public interface IEventParticipant : IEventListener
    {
        ErrorType OnShutDown(IEventProducer sender, Events.OnShutDown e);
        ErrorType OnStart(IEventProducer sender, Events.OnStart e);
    }

    /// <summary>
    /// AuditInfo groups item audit results into lists keyed by Guid.
    /// </summary>
    public interface IAuditInfo
    {
        AuditStatus Status { get; set;}
        Dictionary<Guid, List<IAuditItemInfo>> AuditInfo { get;}
        string RecoveryArea { get; set;}
        string[] RecoveredFiles { get; set;}
    }

    public interface IAuditItemInfo
    {
        ILocalName ItemName { get;}
        IItemInfo PackageItem { get;}
        IItemInfo ServerItem { get;}
        AuditItemStatus Status { get;}
    }

    public interface IUpgradeInfo
    {
        string RecoveryArea { get;}
        string[] RecoveredFiles { get;}
        UpgradeResult UpgradeDisposition { get;}
        string UpgradedFrom { get;}
        string UpgradedTo { get;}
    }

    public interface ISyncItemSummary
    {
        ILocalName Name { get;}
        Guid PackageId { get;}
        SyncItemState State { get;}
    }

    /// <summary>
    /// Items are split into three IItemInfo arrays, and the Bulk-prefixed members mirror
    /// IBulkSessionInfo.
    /// </summary>
    public interface ISyncPackage
    {
        PackageTypes PackageType { get;}
        Guid ID { get;}
        Guid CreatingSessionId { get;}
        IPDMAuthoringAppInfo CreatingAuthoringApp { get;}
        DateTime Time { get;}
        string AgentVersion { get;}
        PackageProcessingOptions PackageOptions { get;}
        IItemInfo[] ToSynchronize { get;}
        IItemInfo[] AsStored { get;}
        IItemInfo[] MissingDependencyLocks { get;}
        Guid BulkSessionID { get;}
        string BulkSessionName { get;}
        string BulkSessionDescription { get;}
        DateTime BulkSessionTimestamp { get;}
        string BulkSessionExtensionData { get;}
        Stream BulkSessionStream { get;}
    }

    /// <summary>
    /// SortedDictionary with string keys uses the default comparer, which is culture-sensitive, so
    /// package keys come back in that order.
    /// </summary>
    public interface ISyncPackageManifest
    {
        Guid ID { get;}
        DateTime Time { get;}
        string AgentVersion { get;}
        SortedDictionary<string, Guid> Packages { get;}
        SortedDictionary<string, Guid> SynchronizablePackages { get;}
    }

    /// <summary>
    /// Reports the outcome of a single sync, identified by its package Guid.
    /// </summary>
    public interface ISyncWait
    {
        SyncResult SyncDisposition { get;}
        PackageDisposition PackageDisposition { get;}
        Guid SyncPackageId { get;}
    }
    #endregion
}
