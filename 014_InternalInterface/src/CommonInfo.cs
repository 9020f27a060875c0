/*
 * Defines the data contracts that the admin and adapter service operations exchange: service
 * location details, a request to open a model, and string wrappers for generic commands.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace InternalInterface
{
    [DataContract]
    public sealed class ServiceInfo
    {
        public ServiceInfo(string serviceUrl, string serviceVersion)
        {
            ServiceUrl = serviceUrl;
            ServiceVersion = serviceVersion;
        }

        [DataMember]
        public string ServiceUrl { get; set; }
        [DataMember]
        public string ServiceVersion { get; set; }
    }

    [DataContract]
    public sealed class OpenModelInfo
    {
        public OpenModelInfo(string applName, string modelName, string serverUrl, long pivId, OpenConfig config, int parentPID)
        {
            ApplName = applName;
            ModelName = modelName;
            ServerUrl = serverUrl;
            PivId = pivId;
            Config = config;
            ParentPID = parentPID;
        }

        [DataMember]
        public string ModelName { get; set; }
        [DataMember]
        public string ServerUrl { get; set; }
        [DataMember]
        public long PivId { get; set; }
        [DataMember]
        public OpenConfig Config { get; set; }
        [DataMember]
        public string ApplName { get; set; }
        [DataMember]
        public int ParentPID { get; set; }

        /// <summary>
        /// Compares model name, server URL and application name ignoring case, and PivId and Config
        /// exactly; ParentPID is left out, so requests from different parent processes count as
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            OpenModelInfo info = obj as OpenModelInfo;

            if (info == null)
            {
                return false;
            }

            return String.Equals(ModelName, info.ModelName, StringComparison.OrdinalIgnoreCase) &&
                   String.Equals(ServerUrl, info.ServerUrl, StringComparison.OrdinalIgnoreCase) &&
                   String.Equals(ApplName, info.ApplName, StringComparison.OrdinalIgnoreCase) &&
                   PivId == info.PivId &&
                   Config == info.Config;
        }

        /// <summary>
        /// Hashes the same fields in the same case-insensitive way as Equals, so equal objects hash
        /// alike; for example the first step gives (23 &lt;&lt; 5) * 37 = 27232 plus the model
        /// name's hash, and PivId contributes only its low 32 bits.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 23;
            hash = (hash << 5) * 37 + ((ModelName == null) ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(ModelName));
            hash = (hash << 5) * 37 + ((ServerUrl == null) ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(ServerUrl));
            hash = (hash << 5) * 37 + ((ApplName == null) ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(ApplName));
            hash = (hash << 5) * 37 + ((int)PivId);
            hash = (hash << 5) * 37 + ((int)Config);

            return hash;
        }
    }

	/// <summary>
	/// The explicit contract name and namespace keep the wire name fixed even if the class moves;
	/// IExtensibleDataObject keeps unknown members when a message is read and sent on again.
	/// </summary>
	[DataContract(Name = "UniversalDataContractIn", Namespace = "http://schemas.datacontract.org/2004/07/InternalInterface")]
	public class UniversalDataContractIn : IExtensibleDataObject
	{
		public ExtensionDataObject ExtensionData { get; set; }
		
		[DataMember] 
		public string StrData { get; set; }
	}

	/// <summary>
	/// The output counterpart of UniversalDataContractIn, with the same shape and the same
	/// round-trip handling of unknown members.
	/// </summary>
	[DataContract(Name = "UniversalDataContractOut", Namespace = "http://schemas.datacontract.org/2004/07/InternalInterface")]
	public class UniversalDataContractOut : IExtensibleDataObject
	{
		public ExtensionDataObject ExtensionData { get; set; }
		
		[DataMember]
		public string StrData { get; set; }
	}
}
