using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace InternalInterface
{
	/// <summary>
	/// Predicate over one item, used to decide whether an item satisfies an event condition.
	/// </summary>
	public delegate bool EventCondition(IItemInfo item);

	public enum DispatchRequestType
	{
		Item = 0,
		Thumbnail = 1,
		Folder = 2,
		InitCollaboration = 3, //handled by Agent
		ModelNote = 4,
		Viewable=5,
		ThumbnailUrl = 6
	}

	/// <summary>
	/// Adapter for one session. It combines connection, error, browsing, transaction, context and
	/// parameter roles.
	/// </summary>
	public interface IAppAdapter : IConnectionAware, IErrorInfo, ITokenBrowser, IMessageTransactional, ISessionContext, ISessionExtention, IIndexedParameter
	{
		System.Guid SessionId
		{
			get;
		}

		ILocalName GetLocalName(System.String path);

		ILocalName GetLocalName(IItemInfo info);
		/// <summary>
		/// Core Api
		/// </summary>
		/// <param name="path">path to item wrt its Repository parent folder</param>
		IErrorStatus SetTransactionContext(System.String path);

		/// <summary>
		/// Returns an IErrorStatus and delivers the item info for the path through item.
		/// </summary>
		IErrorStatus GetItemInfo(System.String path, out IItemInfo item);

		IErrorStatus GetFolderItems(System.String path,
										   out IItemInfo[] items);

		IErrorStatus LookUpItemInfo(String path, String name, String ins, out String curPath);

		/// <summary>
		/// Lookup for one or more items by their (simple) names alone.
		/// </summary>
		/// <param name="names">IItemInfo's with either PDMAttrIndex.LocalName (file extension optional) or PDMAttrIndex.Name and PDMAttrIndex.LibraryName params given</param>
		/// <param name="infos">array of IItemInfos regardless of folder location</param>
        /// <returns>A non-null ErrorStatus is returned if the lookup fails for one or more names in the array. However, the supplied IItemInfo array shall be complete with all missing items assigned as null.</returns>
		IErrorStatus LookupItemInfos(ILocalName[] names, out IItemInfo[] infos);

		/// <summary>
		/// This overload also returns the item's dependencies and instances.
		/// </summary>
		IErrorStatus GetItemInfo(System.String path,
										 out IItemInfo item,
										 out IItemInfo[] depList,
										 out IItemInfo[] instList);

		/// <summary>
		/// Results come back per item in outInfos, and a separate message item is returned
		/// alongside them.
		/// </summary>
		IErrorStatus GetItemsStatus(IItemInfo[] names,
										   PDMTypeOfStatus status,
										   out IItemInfo[] outInfos,
										   out IItemInfo message);

		IErrorStatus AcknowledgeModelState(IItemInfo[] modelNames,
											      PDMModelStatusType modelStatus);

		/// <summary>
		/// outInfos returns the per-item results of the lock request.
		/// </summary>
		IErrorStatus LockItems(IItemInfo[] names,
									  PDMTypeOfLock action,
									  out IItemInfo[] outInfos);

		IErrorStatus UnlockItems(IItemInfo[] names,
										PDMTypeOfLock action,
										out IItemInfo[] outInfos);

		/// <summary>
		/// errors lists the names that could not be reserved.
		/// </summary>
		IErrorStatus ReserveNames(ILocalName[] names, out IItemInfo[] errors);

		IErrorStatus UnreserveNames(ILocalName[] names, out IItemInfo[] errors);

		/// <summary>
		/// cachePath receives the local file path of the requested content.
		/// </summary>
		IErrorStatus OpenForRead(System.String path, PDMContentType type, out System.String cachePath);

		IErrorStatus OpenForWrite(System.String path, PDMContentType type, out System.String cachePath);

		/// <summary>
		/// Applies the given file action to the item at path.
		/// </summary>
		IErrorStatus FileOperation(System.String path,
										  PDMFileOperationActions nAction);

		IErrorStatus SaveItemInfo(System.String itemFullPath,
								  IItemInfo model,
								  IItemInfo[] depList,
								  IItemInfo[] instList); // item meta date and attachment upload 

        IErrorStatus SynchronizeContent(); // request content synchronization phase 1 of 2 phase transaction

		void Ping();

		void ShutDown(int time);

		IErrorStatus GetTableConfigs(out IList<IPDMTableConfig> configs);

		/// <summary>
		/// nStartFrom sets where the returned item range begins. itemDetails returns string details
		/// for the items using tableConfig.
		/// </summary>
		IErrorStatus GetBrowserItems(System.String browserId, int nStartFrom, IPDMTableConfig tableConfig,
										out IItemInfo[] items, out System.String[][] itemDetails);

		/// <summary>
		/// Opens a browser view of path using filter and mode. CloseBrowser takes the token as a
		/// string.
		/// </summary>
		IErrorStatus GetBrowser(System.String signature, System.String path, System.String filter,
									   PDMBrowserOpenMode mode, out PDMBrowserOpenRes dirToken);

		IErrorStatus CloseBrowser(System.String dirToken);

		IErrorStatus OpenModel(OpenModelInfo info, out string value);
	}
}
