/*
 * Wraps an MCItemInfo record from the Mathcad service and exposes a few of its fields, plus a
 * separately held URL. Each wrapped property reads through to the record when one is present; with
 * no record, getters return null or false and setters do nothing, so the parameterless constructor
 * gives an inert item. The URL joins a base address with the record's server URL, so set it after
 * ServerUrl is in place; changing Path later leaves a stored URL unchanged.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

using MathCadOBVITECClientLib;

namespace zenmeren
{
    public class CMathCADItem
    {
        // Public
        public CMathCADItem(MCItemInfo refAppItem)
        {
            m_refstrURL = (string)null;
            m_appItem = refAppItem;
        }

        public CMathCADItem()
        {
            m_refstrURL = (string)null;
            m_appItem = null;
        }

        public string Label
        {
            get { return (m_appItem != null ? m_appItem.Title : null); }
            set { if (m_appItem != null) m_appItem.Title = value; }
        }
        public string Path
        {
            // Path maps to the record's ServerUrl, not to its Path member.
            get { return (m_appItem != null ? m_appItem.ServerUrl : null); }
            set { if (m_appItem != null) m_appItem.ServerUrl = value; }
        }
        public string Name
        {
            get { return (m_appItem != null ? m_appItem.Name : null); }
            set { if (m_appItem != null) m_appItem.Name = value; }
        }
        public bool IsFolder
        {
            // U1 marshals the bool as a single byte for interop callers.
            [return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return (m_appItem != null ? m_appItem.IsFolder : false); }

            [param:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { if (m_appItem != null) m_appItem.IsFolder = value; }
        }
        public bool IsReadOnly
        {
            [return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return (m_appItem != null ? m_appItem.IsReadOnly : false); }

            [param:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { if (m_appItem != null) m_appItem.IsReadOnly = value; }
        }

        public string URL
        {
            get { return (m_refstrURL != (string)null ? m_refstrURL : ""); }
            // The value must not be null, since EndsWith is called on it; only one trailing slash
            // is removed.
            set
            {
                // Strips off any trailing slash.
                m_refstrURL = value.EndsWith("/") ? value.Substring(0, value.Length - 1) : value; 
                m_refstrURL += this.Path;
            }
        }
        
        /// <summary>
        /// Returns the wrapped record itself, so changes made through it show up in this item's
        /// properties.
        /// </summary>
        public MCItemInfo Info
        {
            get { return m_appItem; }
        }
        // Private
        private string m_refstrURL;
        private MCItemInfo m_appItem;
    }
}
