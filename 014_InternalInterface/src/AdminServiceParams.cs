/*
 * Holds admin service parameters in a dictionary keyed by AdminServiceParamIndex and serialized as
 * a data contract. Reading an index that was never set returns null instead of throwing, and
 * assigning either adds that index or overwrites its earlier value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace InternalInterface
{
    [DataContract]
    public class AdminServiceParams
    {
        [DataMember]
        private Dictionary<AdminServiceParamIndex, object> paramDict = new Dictionary<AdminServiceParamIndex, object>();
        public object this[AdminServiceParamIndex idx]
        {
            get
            {
                object obj = null;
                paramDict.TryGetValue(idx, out obj);
                return obj;
            }
            set 
            { 
                paramDict[idx] = value; 
            }
        }

        public int Count
        {
            get { return paramDict.Count; }
        }
    }
}
