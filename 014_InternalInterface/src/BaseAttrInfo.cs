/*
 * Immutable holder for an attribute's internal name, display name, description and type name. The
 * constructor sets all four once, and IAttrData exposes them read-only.
 */
using System.Linq;
using InternalInterface;

namespace InternalInterface
{
    /// <summary>
    /// Default implementation of an IAttrData interface
    /// </summary>
    public class BaseAttrInfo : IAttrData
    {
        #region Public instance constructors
        /// <summary>
        /// Constructs a BaseAttrInfo from the passed in parameters.
        /// </summary>
        public BaseAttrInfo(string internalName, string displayName, string description, string typeName)
        {
            _internalName = internalName;
            _displayName = displayName;
            _description = description;
            _typeName = typeName;
        }

        #endregion

        #region IAttrData Members

        /// <summary>
        /// Returns the constructor argument unchanged. When it is null or empty, nothing falls back
        /// to DisplayName, and DisplayName does not fall back to it either.
        /// </summary>
        public string InternalName
        {
            get { return _internalName; }
        }

        public string DisplayName
        {
            get { return _displayName; }
        }

        public string Description
        {
            get { return _description; }
        }

        public string TypeName
        {
            get { return _typeName; }
        }

        #endregion

        #region Private instance fields
        /// <summary>
        /// Assigned only in the constructor, and null arguments are kept as given, so any of these
        /// getters can return null.
        /// </summary>
        private string _internalName;
        private string _displayName;
        private string _description;
        private string _typeName;
        #endregion
    }
}
