/*
 * Keeps one process-wide map from a directory key string to the array of CMathCADItem entries
 * found for it. Add, Get, Remove and GetCachedDirs all work on the same static dictionary, so
 * every caller sees the same entries whichever instance exists. Instances hold no state of their
 * own, and disposing one leaves the shared map unchanged.
 */
using System;
using System.Collections.Generic;

namespace zenmeren
{
    class CDirsCache : IDisposable
    {
        //m_DirItems: cache path to directory's containing items.
        protected static readonly Dictionary<string, CMathCADItem[]> m_DirItems = new Dictionary<string, CMathCADItem[]>();

        public  CDirsCache()
        {
        }

        public static bool Add(string refstrID, CMathCADItem[] refItems)
        {
            // The first entry wins: a key already present is kept and false is returned, so
            // replacing an array needs Remove before Add.
            if (m_DirItems.ContainsKey(refstrID))
                return false;

            m_DirItems[refstrID] = refItems;

            return true;
        }

        public static CMathCADItem[] Get(string refstrID)
        {
            CMathCADItem[] items = null;
            // A missing key yields null instead of throwing.
            if (m_DirItems.TryGetValue(refstrID, out items))
            {
                return items;
            }
            else
            {
                return null;
            }
        }

        public static bool Remove(string refstrID)
        {
            CMathCADItem[] items = null;
            if (m_DirItems.TryGetValue(refstrID, out items))
            {
                m_DirItems.Remove(refstrID);
                items = null;
                return true;
            }
            return false;
        }

        public static Dictionary<string, CMathCADItem[]>.KeyCollection GetCachedDirs()
        {
            // The returned keys are a live view of the shared map, so calling Add or Remove while
            // enumerating it throws InvalidOperationException.
            return m_DirItems.Keys;
        }

        private void ReleaseResources()
        {
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
