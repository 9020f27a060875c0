/*
 * A download request identified only by the item path string.
 */
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
     public interface IDownloadItemRequest
    {
        string ItemPath { get; }
    }

  
}
