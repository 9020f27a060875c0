/*
 * Two read-only descriptors. A session has an id, name and description, plus a settable timestamp
 * and extra data. A product item has a name, id and version id.
 */
using System;
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{

    public interface ISessionInfo
    {
        Guid Id { get; }
        string Name { get; }
        string Description { get; }
        DateTime TimeStamp { get; set; }
        string AdditionalData { get; set; }
    }


    public interface IProductItemDescriptor
    {
        string Name { get; }
        long Id { get; }
        long VersionId { get; }
    }
}
