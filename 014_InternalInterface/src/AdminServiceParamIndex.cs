using System.Runtime.Serialization;

namespace InternalInterface
{
    /// <summary>
    /// Data contract enums travel by member name, so renaming a member breaks peers; the implicit
    /// values run 0 to 4 and shift if members are inserted or reordered.
    /// </summary>
    [DataContract]
    public enum AdminServiceParamIndex : int
    {
        /// <summary>
        /// The common name of the admin service.
        /// </summary>
        [EnumMember]
        ServiceName,
        /// <summary>
        /// The URL of the PDM server.
        /// </summary>
        [EnumMember]
        ServerUrl,
        /// <summary>
        /// The OS process identifier for the calling process.
        /// </summary>
        [EnumMember]
        ProcessId,
        /// <summary>
        /// The location of the executable for the calling process.
        /// </summary>
        [EnumMember]
        ExecutablePath,
        /// <summary>
        /// The commandline for the calling process.
        /// </summary>
        [EnumMember]
        CommandLine
    }
}
