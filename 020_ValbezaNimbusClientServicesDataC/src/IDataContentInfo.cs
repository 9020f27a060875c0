using System;
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
     /// <summary>
     /// Content file of an item being downloaded. AllowTransfer and Type are the only writable
     /// members.
     /// </summary>
     public interface IDataContentInfo
    {
         /// <summary>
         /// Returns that file name. 
         /// </summary>
        string Name{ get; }
        /// <summary>
        /// Returns the content parent
        /// </summary>
        IItemInDownload ParentItem{ get; }
        /// <summary>
        /// Returns the content type
        /// </summary>
        string Type{ get; set; }
        /// <summary>
        /// Distinguishes content entries that may share a Name.
        /// </summary>
        Guid UniqueId{ get; }

        /// <summary>
        /// Returns the url where this content is stored at. 
        /// </summary>
        string ContentUrl{ get; }
        /// <summary>
        /// Returns the state of transfer...
        /// </summary>
        TransferStatus ContentTransferStatus{ get; }

        /// <summary>
        /// Sets the state whether to transfer or not.
        /// </summary>
        bool AllowTransfer { get; set; }
    }

   
}
