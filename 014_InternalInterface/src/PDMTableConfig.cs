/*
 * Table layout configuration: a fixed name, a changeable label and an ordered list of column
 * definitions.
 */
using System.Collections.Generic;

namespace InternalInterface
{
    /// <summary>
    /// Default implementation of an IPDMTableConfig interface.
    /// </summary>
    public class PDMTableConfig : IPDMTableConfig
    {
        protected string _name;
        protected string _label;

        /// <summary>
        /// Columns exposes this list directly as an ICollection, so callers add columns through it.
        /// The int indexer then reads them back in insertion order.
        /// </summary>
        protected List<IPDMTableConfigColumn> _columns = new List<IPDMTableConfigColumn>();

        public PDMTableConfig(string _name, string _label)
        {
            this._name = _name;
            this._label = _label;
        }
        #region IPDMTableConfig Members

        public string Name
        {
            get { return _name; }
        }

        public string Label
        {
            get
            {
                return _label;
            }

            set
            {
                _label = value;
            }
        }

        public System.Collections.Generic.ICollection<IPDMTableConfigColumn> Columns
        {
            get { return _columns; }
        }

        public IPDMTableConfigColumn this[int index]
        {
            get
            {
                // Throws ArgumentOutOfRangeException when the index is below zero or at least the
                // column count.
                return _columns[index];
            }
        }
        #endregion
    }
}
