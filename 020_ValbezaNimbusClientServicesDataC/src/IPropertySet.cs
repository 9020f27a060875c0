using System;
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    /// <summary>
    /// Enables the iteration over all properties linked to the file
    /// </summary>
    public interface IPropertySet
    {
        /// <summary>
        /// Gets the property value with the given name
        /// </summary>
        /// <param name="name">Property Name</param>
        /// <returns>Property Object value, but not limited to string/ int/ double.</returns>
        object this[string name] { get; }

        /// <summary>
        /// Gets the property value at the given index
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>Property Object value, but not limited to string/ int/ double.</returns>
        object this[int index] { get; }

        /// <summary>
        /// returns the number of property the files has in it.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// returns the configuration name of the pdm item.
        /// </summary>
        string ConfigName { get; }

        /// <summary>
        /// Return true if the property was included in the property set
        /// </summary>
        /// <param name="name">Property name</param>
        bool Contains(string name);
    }
}
