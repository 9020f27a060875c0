/*
 * Serializable copy of an IInstanceIdMapEntry, holding a product item id and an as-stored name.
 * Unlike DependentIdMapEntry it has no Equals overload, so instances compare by reference.
 */
using System.Runtime.Serialization;
using Valbeza.Nimbus.ClientServices.DataContract;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    [DataContract]
    public class InstanceIdMapEntry:IInstanceIdMapEntry
    {
        private long productItemId;
        private string asStoredName;
        
        public InstanceIdMapEntry()
        { }
        
        /// <summary>
        /// A null source leaves ProductItemId at 0 and AsStoredName null; otherwise both values are
        /// copied.
        /// </summary>
        public InstanceIdMapEntry(IInstanceIdMapEntry depIdMapEnt)
        {
            if (depIdMapEnt != null)
            {
                this.AsStoredName = depIdMapEnt.AsStoredName;
                this.ProductItemId = depIdMapEnt.ProductItemId;
            }
        }

        #region IInstanceIdMapEntry Members

        [DataMember]
        public long ProductItemId
        {
            get { return productItemId; }
            set { productItemId = value; }
        }

        [DataMember]
        public string AsStoredName
        {
            get { return asStoredName; }
            set { asStoredName = value; }
        }

        #endregion
    }
}
