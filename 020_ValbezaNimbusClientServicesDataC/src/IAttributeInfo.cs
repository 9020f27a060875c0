/*
 * Read-only attribute description made of four strings: internal name, display name, description
 * and the name of its type.
 */
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
     public interface IAttributeInfo
    {
        string InternalName
        {
            get;
        }

        string DisplayName
        {
            get;
        }

        string Description
        {
            get;
        }

        string TypeName
        {
            get;
        }
    }
}
