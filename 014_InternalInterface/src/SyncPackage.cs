using System;
using System.Collections.Generic;
using System.IO;

namespace InternalInterface
{
    #region Public members
    /// <summary>
    /// Package processing options
    /// </summary>
    public enum PackageProcessingOptions
    {
        /// <summary>
        /// Not marked [Flags]. NoSpecialOptions is zero, so it is the value of an options field
        /// that was never set.
        /// </summary>
        NoSpecialOptions                    = 0,
        DiscardOnFailedUpload				= 0x0001
    }

    /// <summary>
    /// The disposition of the package as to retaining the package on a server operation.
    /// </summary>
    public enum PackageDisposition
    {
        /// <summary>
        /// The package is not subject to disposition because the server operation did not result in any potential package disposition.
        /// </summary>
        Unset,
        /// <summary>
        /// Server transaction wait determined that the package is not retained on the server.
        /// </summary>
        PackageDiscarded,
        /// <summary>
        /// Server transaction wait determined that the package is retained on the server.
        /// </summary>
        PackageRetained
    }

    /// <summary>
    /// SyncPending is 0, so an ISyncWait whose result was never assigned reads as pending rather
    /// than failed.
    /// </summary>
    public enum SyncResult
    {
        SyncPending,
        SyncSuccessful,
        SyncUnsuccessful
    }

    #endregion

    #region ISyncItemSummary Members
    /// <summary>
    /// Summary of an item within a sync package.
    /// </summary>
    public interface ISyncItemSummary
    {
        ILocalName          Name                    { get; }
        Guid                PackageId               { get; }
        SyncItemState       State                   { get; }
    }
    #endregion

    #region  ISyncPackage Members
    /// <summary>
    /// The Sync Package.
    /// </summary>
    public interface ISyncPackage
    {
        /// <summary>
        /// The Package Type.
        /// </summary>
        PackageTypes		PackageType				{ get; }
        /// <summary>
        /// The ID for the package.
        /// </summary>
        Guid				ID						{ get; }
        /// <summary>
        /// The session id of the session that created the package.
        /// </summary>
        Guid                CreatingSessionId       { get; }
        /// <summary>
        /// The Authoring App that created the package.
        /// </summary>
        IPDMAuthoringAppInfo CreatingAuthoringApp   { get; }
        /// <summary>
        /// The Creation time of the package.
        /// </summary>
        DateTime			Time					{ get; }
        /// <summary>
        /// The Agent Version.
        /// </summary>
        string				AgentVersion            { get; }
        /// <summary>
        /// The package processing Options.
        /// </summary>
        PackageProcessingOptions PackageOptions			{ get; }
        /// <summary>
        /// Items to be sync'ed.
        /// </summary>
        IItemInfo[]			ToSynchronize			{ get; }
        /// <summary>
        /// As-stored items.
        /// </summary>
        IItemInfo[]			AsStored				{ get; }
        /// <summary>
        /// Items that may be missing dependencies.
        /// </summary>
        IItemInfo[]         MissingDependencyLocks  { get; }

        Guid                BulkSessionID           { get; }
        string              BulkSessionName         { get; }
        string              BulkSessionDescription  { get; }
        DateTime            BulkSessionTimestamp    { get; }
        string              BulkSessionExtensionData{ get; }
        Stream              BulkSessionStream       { get; }
    }
    #endregion

    #region ISyncPackageManifest Members
    /// <summary>
    /// The manifest of sync packages.
    /// </summary>
    public interface ISyncPackageManifest
    {
        Guid                ID                      { get; }
        DateTime            Time                    { get; }
        string              AgentVersion            { get; }
        /// <summary>
        /// Both maps are ordered by Comparer&lt;string&gt;.Default, which is culture-sensitive
        /// rather than ordinal. Both throw on Add of a duplicate key.
        /// </summary>
        SortedDictionary<string, Guid> Packages     { get; }
        SortedDictionary<string, Guid> SynchronizablePackages { get; }
    }
    #endregion

    #region ISyncWait Members
    /// <summary>
    /// The result of waiting for a sync operation.
    /// </summary>
    public interface ISyncWait
    {
        /// <summary>
        /// Sync outcome and package retention are separate properties, so read both.
        /// PackageDisposition stays Unset when the operation gave no disposition.
        /// </summary>
        SyncResult          SyncDisposition         { get; }
        PackageDisposition  PackageDisposition      { get; }
        Guid                SyncPackageId           { get; }
    }
    #endregion

}
