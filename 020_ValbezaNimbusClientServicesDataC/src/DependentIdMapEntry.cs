/*
 * Serializable copy of an IDependentIdMapEntry that links a product item id to its as-stored name
 * and as-stored generic name, with value equality over all three.
 */
using System;
using System.Runtime.Serialization;
using Valbeza.Nimbus.ClientServices.DataContract;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    [DataContract]
    public class DependentIdMapEntry : IDependentIdMapEntry, IEquatable<DependentIdMapEntry>
    {
        private long productItemId;
        private string asStoredName;
        private string asStoredGenericName;

        public DependentIdMapEntry()
        { }
        
        /// <summary>
        /// A null source leaves ProductItemId at 0 and both names null instead of throwing.
        /// </summary>
        public DependentIdMapEntry(IDependentIdMapEntry depIdMapEnt)
        {
            if (depIdMapEnt != null)
            {
                this.ProductItemId = depIdMapEnt.ProductItemId;
                this.AsStoredName = depIdMapEnt.AsStoredName;
                this.AsStoredGenericName = depIdMapEnt.AsStoredGenericName;
            }
        }

        [DataMember]
        public string AsStoredGenericName
        {
            get { return asStoredGenericName; }
            set { asStoredGenericName = value; }
        }

        #region IDependentIdMapEntry Members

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

        /// <summary>
        /// Equal when the ids match and both names match ignoring case under the current culture.
        /// For example, id 7 with abc.prt.1 equals id 7 with ABC.PRT.1 if the generic names also
        /// match. A null entry, or a null name on this instance, raises NullReferenceException
        /// instead of returning false.
        /// </summary>
        public bool Equals(DependentIdMapEntry entry)
        {
            bool retStatus = false;

            if (this.ProductItemId == entry.ProductItemId &&  this.AsStoredName.Equals(entry.AsStoredName, StringComparison.CurrentCultureIgnoreCase) && this.AsStoredGenericName.Equals(entry.AsStoredGenericName,StringComparison.CurrentCultureIgnoreCase))
                retStatus = true;
            
            return retStatus;
            
        }
    }

    
}
