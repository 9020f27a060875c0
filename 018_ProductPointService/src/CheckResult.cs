/*
 * A serializable result type that passes either a service URL and version, or error info, to
 * StartResult.
 */
using System.Runtime.Serialization;

namespace ProductPointService
{
    [DataContract]
    public class CheckResult : StartResult
    {
        public CheckResult(string serviceUrl, string serviceVersion) : base(serviceUrl, serviceVersion) { }
        public CheckResult(ErrorInfo errorInfo) : base(errorInfo) { }
    }
}
