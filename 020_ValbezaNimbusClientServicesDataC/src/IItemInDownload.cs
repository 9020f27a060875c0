/*
 * One item in a download: its contents, its dependencies (as names and as IDependencyInfo), the
 * folder item, the server URL, the request and the family table index. AllowDownload and
 * DownloadStatus are settable, so callers can exclude the item and track its TransferStatus.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    public interface IItemInDownload
    {
        bool AllowDownload { get; set; }

        IEnumerable<IDataContentInfo> ContentCollection { get;}
        IEnumerable<string> Dependencies { get; }
        IEnumerable<IDependencyInfo> DependencyCollection { get; }
        IFolderItem FolderItem { get; }
        string Name { get; }
        string ServerFolderUrl { get; }
        TransferStatus DownloadStatus { get; set; }
        IDownloadItemRequest Request { get; }
        IFamilyTableIndexDownload FamilyTableIndex { get; }
    }

   

   
}
