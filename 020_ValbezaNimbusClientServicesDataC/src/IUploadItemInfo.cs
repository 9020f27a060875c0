/*
 * State of one item being uploaded: its content entries, folder item, UploadStatusType,
 * originating request, source product item id and version, and the id maps for dependents and
 * instances. Name and BulkloadExtensionData are settable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    public interface IUploadItemInfo
    {
        IEnumerable<IUploadDataContent> ContentCollection { get; }
        IFolderItem FolderItem { get; }
        string Name { get; set; }
        UploadStatusType UploadStatus { get; }
        IUploadItemRequest Request { get; }
        Guid BulkloadExtensionData { get; set; }
        long SourceProductItemId { get; }
        long SourceProductItemVersionId { get; }
        IEnumerable<IDependentIdMapEntry> DependentsIdMap { get; }
        IEnumerable<IInstanceIdMapEntry> InstancesIdMap { get; }
    }

    
}
