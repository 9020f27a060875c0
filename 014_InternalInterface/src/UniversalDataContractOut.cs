/*
 * Outbound data contract holding one string. ExtensionData keeps members the serializer does not
 * recognize, so they are written back out unchanged.
 */
using System.Runtime.Serialization;

namespace InternalInterface
{
    [DataContract(Name = "UniversalDataContractOut", Namespace = "http://schemas.datacontract.org/2004/07/InternalInterface")]
    public class UniversalDataContractOut : IExtensibleDataObject
    {
        /// <summary>
        /// The string property.
        /// </summary>
        [DataMember]
        public string StrData { get; set; }

        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }

        #endregion
    }
}
