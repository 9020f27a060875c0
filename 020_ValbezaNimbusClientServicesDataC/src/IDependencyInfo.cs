using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    /// <summary>
    /// Dependency reference that holds both the plain file name and its as-stored name.
    /// </summary>
    public interface IDependencyInfo
    {
        /// <summary>
        /// Get the name of the dependent file e.g "OuterCaseStutsk.prt"
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Get the asStored name of the dependent file e.g "OuterCaseStutsk.prt.1"
        /// </summary>
        string AsStoredName { get; }
        /// <summary>
        /// Get the unique Id for this product item
        /// </summary>
        long PIId { get; }
    }
}
