using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceModel;
using Valbeza.Nimbus.ClientServices.DataContract.Messaging;

namespace InternalInterface
{
    #region ISrvAdapter

    /// <summary>
    /// The server-facing operations of the client agent. Nearly every member reports its outcome
    /// through the returned IErrorStatus, so check that status before relying on what the out
    /// parameters hold.
    /// </summary>
    public interface ISrvAdapter : IConnectionAware, IErrorInfo, IServerContext
    {
        #region Database members

        /// <summary>
        /// Returns the users as an array; each IUserData carries a login name, a display name, a
        /// SID and an integer id.
        /// </summary>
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
        /// The session name is the lookup key shared with GetReportInfo and GetSessionInfo. The
        /// content comes back as a Stream, which is an IDisposable.
        /// </summary>
        IErrorStatus GetBulkLoadSessionContent(string sessionName, out Stream stream);

        /// <summary>
        /// Reports come back as a List, so one session name can yield several reports.
        /// </summary>
        IErrorStatus GetReportInfo(string sessionName,  [Out] out List<IBulkLoadReport> reportList);

        /// <summary>
        /// Also keyed by session name; the List result allows more than one matching session entry.
        /// </summary>
        IErrorStatus GetSessionInfo(string sessionName, [Out] out List<IBulkSessionInfo> sessionList);

        /// <summary>
        /// Sorts the given names into three separate result lists: existing, ghost and locked. The
        /// outputs are new lists rather than positions in the input, so match results to inputs by
        /// name.
        /// </summary>
        IErrorStatus GetExistingPiNames(IEnumerable<string> piNames, out List<string> existingNames, out List<string> ghostNames, out List<string> lockedNames);
        #endregion

        #region File system members

        /// <summary>
        /// Returns the ILocalName directly with no IErrorStatus, unlike the members around it.
        /// </summary>
        ILocalName GetLocalName(string path);

        ///******************************************************************///
        /// <summary>
        /// Verify server URL
        /// </summary>
        /// <param name="serverURL">Server URL.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus VerifyServerUrl(string serverURL);

        ///******************************************************************///
        /// <summary>
        /// Get a session property.
        /// </summary>
        /// <param name="idx">Property name.</param>
        /// <param name="prop">Property, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus GetProperty(ParamIndex idx, [Out] out object prop);

        ///******************************************************************///
        /// <summary>
        /// Retrieve content and state information from the server.
        /// </summary>
        /// <param name="name">Local name.</param>
        /// <param name="filter">File name filter.</param>
        /// <param name="items">Content and state information, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus GetFolderItems(ILocalName name, string filter, [Out] out IItemInfo[] items);

        ///******************************************************************///
        /// <summary>
        /// Obtain a client session mechanism. This operation must be called first, before any other calls to server.
        /// </summary>
        /// <param name="serverInfo">Server information.</param>
        /// <param name="appInfo">Authoring application information.</param>
        /// <param name="userInfo">User information.</param>
        /// <param name="sessionId">Session id.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus Connect(IPDMServerInfo serverInfo, IPDMAuthoringAppInfo appInfo, IPDMUserInfo userInfo, ref Guid sessionId);

        ///******************************************************************///
        /// <summary>
        /// Retrieve a user mode.
        /// </summary>
        /// <returns>
        /// Permission values. 
        /// </returns>
        ///******************************************************************//
        UserPermission GetUserPermission();

        
        ///******************************************************************///
        /// <summary>
        /// Retrieve a specified table configuration from the server.
        /// </summary>
        /// <param name="configName">Configuration name.</param>
        /// <param name="tableConfig">Table configuration, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus GetTableConfig(string configName, [Out] out PDMAttrIndex [] tableConfig);

        ///******************************************************************///
        /// <summary>
        /// Retrieve all table configurations from the server.
        /// </summary>
        /// <param name="configs">All table configurations, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus GetTableConfigs([Out] out IList<IPDMTableConfig> configs);
        #endregion

        #region Data transfer service members

        ///******************************************************************///
        /// <summary>
        /// Download content to local area.
        /// </summary>
        /// <param name="name">Local name identifier.</param>
        /// <param name="guid">Guid of the content.</param>
        /// <param name="path">Local file path.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus DownloadContent(ILocalName name, Guid guid, string path);

        ///******************************************************************///
        /// <summary>
        /// Retrieve content and state information from the server.
        /// </summary>
        /// <param name="name">Local name identifier.</param>
        /// <param name="item">Content and state information, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus DownloadMetadata([In] ILocalName name, [Out] out IItemInfo item);

        ///******************************************************************///
        /// <summary>
        /// Retrieves the FT instance structure.
        /// </summary>
        /// <param name="FtvId">Unique PIV_ID of the FT root.</param>
        /// <param name="info">Content and state information, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus GetFTStructure([In] long FtvId, [Out] out IItemInfo info);

        ///******************************************************************///
        /// <summary>
        /// Download seed multiple items from server.
        /// </summary>
        /// <param name="downloadContext">The dependency graph with the items identified.</param>
        /// <param name="items">Items identifying the content to be downloaded.</param>
        /// <param name="itemsOut">The items to download.</param>
        /// <param name="depsOut">Dependencies of <paramref name="items"/>.</param>
        /// <param name="libsOut">The libraries referenced by the items in the downloadContext.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus DownloadSeedItems(IDependencyGraph downloadContext, IItemInfo[] items, [Out] out IItemInfo[] itemsOut, [Out] out IItemInfo[] depsOut, [Out] out IItemInfo[] libsOut);

        ///******************************************************************///
        /// <summary>
        /// Releases the download context.
        /// </summary>
        /// <param name="downloadContext">The download context.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus ReleaseDownloadContext(IDependencyGraph downloadContext);

        /******************************************************************/
        /// <summary>
        /// Downloads the file.
        /// </summary>
        /// <param name="graph">The download context.</param>
        /// <param name="files">The RemoteToLocalFilePath.</param>
        /// <param name="bImmediate">if set to <c>true</c> process the download request immediately.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        /// -----------------------------------------------------------------
        IErrorStatus DownloadFile(IDependencyGraph graph, IRemoteToLocalFilePath files, bool bImmediate);
        #endregion

        #region Locking, checkin and checkout

        /// <summary>
        /// [In, Out] on names marshals the array in both directions under interop. The action is a
        /// PDMTypeOfLock flags value, and its composite members OnBehalfOfUserLock,
        /// TransactClientLock and OnBehalfOfUserUnLock all include the ClientLock bit. UnlockItems
        /// takes the same parameter shapes.
        /// </summary>
        IErrorStatus LockItems([In, Out] IItemInfo[] names, [In] PDMTypeOfLock action, [Out] out IItemInfo[] info);

        ///******************************************************************///
        /// <summary>
        /// Retrieve server information of multiple objects.
        /// </summary>
        /// <param name="names">Local name list identifying individual objects.</param>
        /// <param name="info">Content and state information, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus GetItemInfos(IItemInfo[] names, [Out] out IItemInfo[] info);

        ///******************************************************************///
        /// <summary>
        /// Fetch the autonumber for the given data model.
        /// </summary>
        /// <param name="models">The list of models.</param>
        /// <param name="contextPath">The location at which the model will be created.</param>
        /// <param name="names">The names.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus GetAutoNumber(int models, string contextPath, [Out]out string [] names);

        ///******************************************************************///
        /// <summary>
        /// Upload an offline package.
        /// </summary>
        /// <param name="package">Offline package to be checked into the server.</param>
        /// <param name="cache">Local cache containing all necessary data to be checked into the server.</param>
        /// <param name="resultSet">Content and state information restored on the server, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus UploadBulkPackage(ISyncPackage package, ILocalCache cache, [Out]out IItemInfo[] resultSet);

        ///******************************************************************///
        /// <summary>
        /// Upload an online package.
        /// </summary>
        /// <param name="synchronize">Objects to be uploaded.</param>
        /// <param name="asStored">As-Stored's.</param>
        /// <param name="cache">Local cache containing all necessary data to be checked into the server.</param>
        /// <param name="infos">Content and state information restored on the server, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus UploadContent(IItemInfo[] synchronize, IItemInfo[] asStored, ILocalCache cache, [Out]out IItemInfo[] infos);

        ///******************************************************************///
        /// <summary>
        /// Unlock objects.
        /// </summary>
        /// <param name="names">Local name list identifying individual objects.</param>
        /// <param name="action">Unlock type.</param>
        /// <param name="info">Content and state information, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus UnlockItems([In, Out] IItemInfo[] names, [In] PDMTypeOfLock action, [Out] out IItemInfo[] info);

        ///******************************************************************///
        /// <summary>
        /// Retrieves the content and state information for the named item from the server.
        /// </summary>
        /// <param name="name">The local name.</param>
        /// <param name="item">Content and state information, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus LookUpItemInfo(ILocalName name, [Out] out IItemInfo item);

        ///******************************************************************///
        /// <summary>
        /// Retrieves the content and state information for locked items in the server.
        /// </summary>
        /// <param name="info">Content and state information, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus GetListOfLockedItems([Out] out IItemInfo[] info);

        ///******************************************************************///
        /// <summary>
        /// Retrieve content and state information from the server.
        /// </summary>
        /// <param name="name">Local name.</param>
        /// <param name="filter">File name filter.</param>
        /// <param name="items">Content and state information, when the investigation is completed.</param>
        /// <param name="tableConfig">Table configuration, when the investigation is completed.</param>
        /// <returns>An error status class to know whether the operation is successful.</returns>
        ///******************************************************************//
        IErrorStatus SearchFolderItems(ILocalName name, string filter, [Out] out IItemInfo[] items, [Out] out PDMAttrIndex[] tableConfig);
        #endregion
        /// <summary>
        /// Updates the sync status of the given items on the server.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="synchState">The sync status to set.</param>
        /// <returns></returns>
        IErrorStatus UpdateItemsStatusOnServer(IItemInfo[] items, SynchStatus synchState);
        /// <summary>
        /// Batch lookup over several local names. Under WCF an out parameter travels back in the
        /// reply message, so infos is filled only from the response.
        /// </summary>
        [OperationContract]
        IErrorStatus LookupItemInfos(ILocalName[] names, out IItemInfo[] infos);
        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <param name="messages">The messages.</param>
        /// <returns></returns>
        [OperationContract]
        IErrorStatus SendMessages(System.Collections.Generic.List<TeamMessage> messages);

        /// <summary>
        /// Subscribes for messages for the piids.
        /// </summary>
        /// <param name="piids">The piids.</param>
        /// <returns></returns>
        [OperationContract]
        IErrorStatus SubscribeForMessages(System.Collections.Generic.List<long> piids);
        /// <summary>
        /// Unsubscribes for messages for the piids.
        /// </summary>
        /// <param name="piids">The piids.</param>
        /// <returns></returns>
        [OperationContract]
        IErrorStatus UnsubscribeForMessages(System.Collections.Generic.List<long> piids);
        /// <summary>
        /// Unsubscribes for messages of all the piids currently subscribed for.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        IErrorStatus UnsubscribeAllForMessages();
        /// <summary>
        /// Same signature as the ISrvSession member of this name, which returns predicted content
        /// and state for the given items.
        /// </summary>
        [OperationContract]
        IErrorStatus GetPredictedSystemParameters(IItemInfo[] names, out IItemInfo[] predictedItems);
    }
    #endregion
}
