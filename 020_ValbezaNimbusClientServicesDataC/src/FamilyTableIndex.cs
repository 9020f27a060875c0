/*
 * Two read-only views: a family table index (name, version id and rows as a DataTable), and its
 * download entry, which reports whether the index exists and has a settable AllowTransfer switch.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    public interface IFamilyTableIndex
    {
        string FamilyTableName { get; }
        int FamilyTableVersionId { get; }
        DataTable IndexData { get; }
    }

    public interface IFamilyTableIndexDownload
    {
        bool Exists { get; }
        bool AllowTransfer { get; set; }
        IFamilyTableIndex Index { get; }
    }
}
