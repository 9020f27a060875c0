/*
 * Id map entries that pair a product item id with an as-stored name; dependent entries also carry
 * the as-stored generic name.
 */
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    public interface IInstanceIdMapEntry
    {
        long ProductItemId { get; }
        string AsStoredName { get; }
    }

    
    public interface IDependentIdMapEntry
    {
        long ProductItemId { get; }
        string AsStoredName { get; }
        string AsStoredGenericName { get; }
    }
}
