/*
 * Inbound data contract carrying a single string. As an IExtensibleDataObject it keeps
 * unrecognized serialized members in ExtensionData, so they survive a round trip.
 */
using System.Runtime.Serialization;

namespace InternalInterface
{
    [DataContract(Name = "UniversalDataContractIn", Namespace = "http://schemas.datacontract.org/2004/07/InternalInterface")]
    public class UniversalDataContractIn : IExtensibleDataObject
    {
        /// <summary>
        /// The string property.
        /// </summary>
        [DataMember]
        public string StrData { get; set; }

        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }

        #endregion
    }
}
