/*
 * Fully settable content entry of an upload: name, owning item, type, unique tag and ContentClass.
 */
using System;
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
     public interface IUploadDataContent
    {
        string Name { get; set; }
        IUploadItemInfo ParentItem { get; set; }
        string Type { get; set; }
        Guid UniqueTag { get; set; }
        ContentClass ContentClass { get; set; }
    }

   
}
