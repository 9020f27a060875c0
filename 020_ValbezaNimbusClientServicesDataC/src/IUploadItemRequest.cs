/*
 * Request to upload one item from a relative path, with its name, type, authoring application,
 * settable source item and id maps. Contents are added one at a time through AddContent, and
 * GetPdmDataStream returns a Stream of the item's data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
     public interface IUploadItemRequest
    {
        string RelativePath { get; }
        string Name { get; }
        string Type { get; }
        Guid UniqueTag { get; set; }
        IEnumerable<IUploadDataContent> ContentCollection { get; }
        IProductItemDescriptor SourceOfDerivedItem { get; set; }
        AuthoringApplication AuthoringApplication { get; }
        void AddContent(IUploadDataContent content);
        Stream GetPdmDataStream();
        long SourceProductItemId { get; }
        long SourceProductItemVersionId { get; }
        IEnumerable<IDependentIdMapEntry> DependentsIdMap { get; }
        IEnumerable<IInstanceIdMapEntry> InstancesIdMap { get; }
    }

 
}
