/*
 * Records one audited item: the package-side and server-side item info and the item's audit
 * status, plus the item's local name, which is read from the package item when the object is
 * built.
 */
namespace InternalInterface
{
    public class AuditItemInfo : IAuditItemInfo
    {
        #region Constructor

        public AuditItemInfo(IItemInfo packageItem, IItemInfo serverItem, AuditItemStatus itemStatus)
        {
            _packageItem = packageItem;
            _serverItem = serverItem;
            _itemStatus = itemStatus;
            // A null packageItem fails here. The cast throws if the LocalName attribute holds a
            // value that is not an ILocalName.
            _itemName = (ILocalName)packageItem[PDMAttrIndex.LocalName];
        }
        #endregion
        #region IAuditItemInfo Members

        public ILocalName ItemName
        {
            get { return _itemName; }
        }

        public IItemInfo PackageItem
        {
            get { return _packageItem; }
        }

        public IItemInfo ServerItem
        {
            get { return _serverItem; }
        }

        public AuditItemStatus Status
        {
            get { return _itemStatus; }
        }
        #endregion
        #region Variables
        private IItemInfo _packageItem;
        private IItemInfo _serverItem;
        private AuditItemStatus _itemStatus;
        ILocalName _itemName;
        #endregion
    }
}
