/*
 * A service URL and version pair, serialized as a data contract with both properties as members.
 */
using System.Runtime.Serialization;

namespace InternalInterface
{
    [DataContract]
    public sealed class ServiceInfo
    {
        #region Public instance constructors
        /// <summary>
        /// Both values are stored as given, and the public setters allow later changes.
        /// </summary>
        public ServiceInfo(string serviceUrl, string serviceVersion)
        {
            ServiceUrl = serviceUrl;
            ServiceVersion = serviceVersion;
        }
        #endregion


        #region Public instance properties
        [DataMember]
        public string ServiceUrl { get; set; }
        [DataMember]
        public string ServiceVersion { get; set; }
        #endregion
    }
}
