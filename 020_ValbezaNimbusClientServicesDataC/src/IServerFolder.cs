/*
 * A server folder as a tree: its items, child folders through Subfolders, name and URL, plus
 * read-only and folder-info-only flags.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    public interface IServerFolder
    {
        IEnumerable<IFolderItem> Items { get; }
        string Name { get; }
        string ServerUrl { get; }
        IEnumerable<IServerFolder> Subfolders { get; }
        bool ReadOnly { get; }
        bool OnlyFolderInfo { get; }
    }
}
