/*
 * Describes a request to open a model: the calling application, model name, server URL, PIV id,
 * open configuration and parent process id, serialized as a data contract. Equals compares model
 * name, server URL and application name ignoring case, and compares PIV id and config exactly.
 * ParentPID is left out, so requests from different parent processes count as equal. GetHashCode
 * uses the same fields with the same case-insensitive comparer, which keeps it consistent with
 * Equals in dictionaries and sets.
 */
using System;
using System.Runtime.Serialization;

namespace InternalInterface
{
    [DataContract]
    public sealed class OpenModelInfo
    {
        #region Constructors
        public OpenModelInfo(string applName, string modelName, string serverUrl, long pivId, OpenConfig config, int parentPID)
        {
            ApplName = applName;
            ModelName = modelName;
            ServerUrl = serverUrl;
            PivId = pivId;
            Config = config;
            ParentPID = parentPID;
        }

        #endregion


        #region Public instance properties
        /// <summary>
        /// The model URN.
        /// </summary>
        [DataMember]
        public string ModelName { get; set; }
        /// <summary>
        /// The PDMLink server URL.
        /// </summary>
        [DataMember]
        public string ServerUrl { get; set; }
        /// <summary>
        /// That PIV ID.
        /// </summary>
        [DataMember]
        public long PivId { get; set; }
        /// <summary>
        /// The OpenConfig mode.
        /// </summary>
        [DataMember]
        public OpenConfig Config { get; set; }
        /// <summary>
        /// The calling application name.
        /// </summary>
        [DataMember]
        public string ApplName { get; set; }
        /// <summary>
        /// The ParentPID.
        /// </summary>
        [DataMember]
        public int ParentPID { get; set; }
        #endregion

        #region Public Instance Methods
        public override bool Equals(object obj)
        {
            OpenModelInfo omi = obj as OpenModelInfo;
            if (omi == null)
                return false;
            else
                return ((string.Equals(ModelName, omi.ModelName, StringComparison.OrdinalIgnoreCase)) &&
                    ((string.Equals(ServerUrl, omi.ServerUrl, StringComparison.OrdinalIgnoreCase))) &&
                    (string.Equals(ApplName, omi.ApplName, StringComparison.OrdinalIgnoreCase)) &&
                    (PivId == omi.PivId) &&
                    (Config == omi.Config));
        }

        public override int GetHashCode()
        {
            int hashCode = 23;
            // Each step shifts left by 5 and multiplies by 37, which is the same as multiplying by
            // 1184, then adds the next field's hash. For example, with a null ModelName the first
            // step gives 23 * 1184 = 27232. Overflow wraps in the default unchecked context.
            hashCode = (hashCode << 5) * 37 + (ModelName == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(ModelName));
            hashCode = (hashCode << 5) * 37 + (ServerUrl == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(ServerUrl));
            hashCode = (hashCode << 5) * 37 + (ApplName == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(ApplName));
            // Only the low 32 bits of PivId count, so ids that differ by a multiple of 2^32
            // collide here but are still unequal under Equals.
            hashCode = (hashCode << 5) * 37 + ((int)PivId);
            hashCode = (hashCode << 5) * 37 + ((int)Config);
            return hashCode;
        }
        #endregion
    }
}
