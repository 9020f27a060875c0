using System.Runtime.Serialization;

namespace Valbeza.Nimbus.Core.Collections
{
    /// <summary>
    /// Two values carried together, serializable as a data contract.
    /// </summary>
    [DataContract]
    public class Pair<TFirst, TSecond>
    {
        public Pair()
        {
        }

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        [DataMember]
        public TFirst First { get; set; }

        [DataMember]
        public TSecond Second { get; set; }
    }
}
