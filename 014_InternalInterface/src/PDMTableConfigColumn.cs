/*
 * Immutable definition of one table column: name, label, width and column type, fixed at
 * construction.
 */
using System;

namespace InternalInterface
{
    /// <summary>
    /// Default implementation of an IPDMTableConfigColumn interface.
    /// </summary>
    public class PDMTableConfigColumn : IPDMTableConfigColumn
    {
        /// <summary>
        /// These fields are protected, so subclasses can change them even though the public
        /// properties have no setters.
        /// </summary>
        protected string _name;
        protected string _label;
        /// <summary>
        /// Width is stored without any check, so zero or negative widths pass through unchanged.
        /// </summary>
        protected int _width;
        protected PDMTableConfigColumnType _type;

        public PDMTableConfigColumn(string name, string label, int width, PDMTableConfigColumnType type)
        {
            _name = name;
            _label = label;
            _width = width;
            _type = type;
        }

        #region IPDMTableConfigColumn Members

        public string Name
        {
            get { return _name; }
        }

        public string Label
        {
            get { return _label; }
        }

        public int Width
        {
            get { return _width; }
        }

        public PDMTableConfigColumnType Type
        {
            get { return _type; }
        }
        #endregion
    }
}
