using System;
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    /// <summary>
    /// Contract interface for the ClientContext
    /// </summary>
    public interface IClientContext
    {
        /// <summary>
        /// User name property
        /// </summary>
        string UserName { get; set; }

        /// <summary>
        /// Host machine name property
        /// </summary>
        string ClientMachineName { get; set; }

        /// <summary>
        /// Client ID number across all connections made by the client application 
        /// </summary>
        Guid ClientId { get; set; }
    }
}
