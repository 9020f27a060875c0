using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace InternalInterface
{
    #region ISrvSession

    /// <summary>
    /// The session-level contract. It combines the server context, transactions, item info
    /// production and consumption, local locks, messaging, events and path translation with the
    /// members below.
    /// </summary>
    public interface ISrvSession :
        IConnectionAware,  IErrorInfo,
        ISessionItemInfoProducer, ISessionLocalLockProducer, IFolderContent, 
        ISessionItemInfoConsumer, ISessionRenameInfoConsumer, ISessionModelStatusConsumer, 
        ISessionFileOpen, ISessionLocalFileOpen, IServerContext, ITransactional, IIndexedParameter, ISessionExtention, IEventProducer, IItemRegistry, IPIMessageTransporter, IPreTransactional, ISessionPathTranslator
    {
        /// <summary>
        /// Unlike ISrvAdapter.Connect, this overload takes no session Guid by ref.
        /// </summary>
        IErrorStatus Connect(IPDMServerInfo serverInfo, IPDMAuthoringAppInfo appInfo, IPDMUserInfo userInfo);
        /// <summary>
        /// The package passed in is the one being added; the merged result comes back through
        /// mergedSyncPackage.
        /// </summary>
        IErrorStatus AddToInWorkPackage(ISyncPackage package, out ISyncPackage mergedSyncPackage);
        /// <summary>
        /// packageOption is a PackageProcessingOptions value such as DiscardOnFailedUpload. The
        /// Guid of the resulting package is returned through packageId.
        /// </summary>
        IErrorStatus PushSyncPackageToManifest(PackageProcessingOptions packageOption, IPDMAuthoringAppInfo creatingApplication, out System.Guid packageId);
        IErrorStatus QueueSyncPackageToManifest(ISyncPackage package, IPDMAuthoringAppInfo creatingApplication);
        IErrorStatus AbandonInWorkPackage();
        bool IsItemSynchronized(ILocalName name);
        UserPermission GetUserPermission();
        // Copies extended attributes of the item.
        IErrorStatus CopyExtendedAttributes(ref IItemInfo itemInfo);

        #region Database members

        IErrorStatus GetUsers([Out] out IUserData[] userList);

        ///******************************************************************///
        /// <summary>
        /// Retrieve all attribute data in a directory path.
        /// </summary>
        /// <param name="dirPath">Folder path.</param>
        /// <param name="attributeList">Attribute key-value dictionary, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus GetAttributes(string dirPath, [Out] out Dictionary<string, IAttrData[]> attributeList);

        ///******************************************************************///
        /// <summary>
        /// Retrieve all folder information in a directory path.
        /// </summary>
        /// <param name="dirPath">Folder path.</param>
        /// <param name="folderList">Folder list, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus GetFolderList(string dirPath, [Out] out IItemInfo[] folderList);

        /// <summary>
        /// The map is keyed by ILocalName, so lookups rely on that type's Equals and GetHashCode.
        /// Two names that compare equal cannot both be keys.
        /// </summary>
        IErrorStatus SetPDMData(Dictionary<ILocalName, Stream> pdmDataMap);

        IErrorStatus SetSessionInfo(IBulkSessionInfo sessionInfo);

        IErrorStatus GetSessionInfo(string sessionName, out List<IBulkSessionInfo> sessionList);

        IErrorStatus GetBulkLoadSessionContent(string sessionName, out Stream stream);

        IErrorStatus GetReportInfo(string sessionName, out List<IBulkLoadReport> reportList);

        /// <summary>
        /// Same shape as ISrvAdapter.GetExistingPiNames: one input set and three separate result
        /// lists.
        /// </summary>
        IErrorStatus GetExistingPiNames(IEnumerable<string> piNames, out List<string> existingNames, out List<string> ghostNames, out List<string> lockedNames);
        #endregion

        #region Data transfer service members

        ///******************************************************************///
        /// <summary>
        /// Retrieves the FT instance structure.
        /// </summary>
        /// <param name="FtvId">Unique PIV_ID of the FT root.</param>
        /// <param name="info">Content and state information, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus GetFamilyTableStructure([In] long FtvId, [Out] out IItemInfo info);
        #endregion

        #region Locking, checkin and checkout

        ///******************************************************************///
        /// <summary>
        /// Retrieve server information of multiple objects.
        /// </summary>
        /// <param name="names">Local name list identifying individual objects.</param>
        /// <param name="predictedItems">Predicted content and state information, after a successful CheckIn or CheckOut
        /// operation has been performed on the specified item.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus GetPredictedSystemParameters(IItemInfo[] names, out IItemInfo[] predictedItems);
        #endregion

        string[] DumpMemberspacePIs();
        bool IsPIInMemberSpace(string name);
        /// <summary>
        /// Gets the cached  file parh for opened doc.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="cachePath">The cached file path for the doc that is already open in the process.</param>
        /// <returns></returns>
        IErrorStatus GetCachePathForOpenedDoc(ILocalName name, out string cachePath);
    }
    #endregion
}
