/*
 * Keeps one process-wide map from a file path to the path of its cached copy, shared by all
 * callers through static members. Add keeps the first mapping for a path, Get and Remove work by
 * key, and Lookup reverses the map by scanning its values. Instances hold no state, and disposing
 * one leaves the map unchanged.
 */
using System;
using System.Collections.Generic;

namespace zenmeren
{
    class CFilesCache : IDisposable
    {
        //cache path to cache path.
        protected static readonly Dictionary<string, string> m_Items = new Dictionary<string, string>();


        public CFilesCache()
        {
        }

        public static bool Add(string refstrPath, string refstrCachePath)
        {
            // An existing path keeps its first cache path, and false signals that the new one was
            // ignored.
            if (m_Items.ContainsKey(refstrPath))
                return false;

            m_Items[refstrPath] = refstrCachePath;

            return true;
        }

        public static string Get(string refstrPath)
        {
            string cachepath = null;
            if (m_Items.TryGetValue(refstrPath, out cachepath))
            {
                return cachepath;
            }
            else
            {
                return null;
            }
        }

        public static bool Remove(string refstrPath)
        {
            string cachepath = null;
            if (m_Items.TryGetValue(refstrPath, out cachepath))
            {
                m_Items.Remove(refstrPath);
                return true;
            }
            return false;
        }

        //Lookup the path given the cachepath
        public static string Lookup(string refstrCachePath)
        {
            try
            {
                string key = null;
                string value = null;
                String pathkey = null;
                // This is a linear scan in key enumeration order using ordinal, case-sensitive
                // Equals. If two paths share one cache path, the first one reached is returned,
                // and no match leaves pathkey null.
                foreach (var k in m_Items.Keys)
                {
                    key = k;
                    value = m_Items[key];
                    // A null cache path stored through Add makes this throw
                    // NullReferenceException, which the catch turns into a null result.
                    if (value.Equals(refstrCachePath))
                    {
                        pathkey = key;
                        break;
                    }
                }
                return pathkey;
            }
            catch (Exception ex)
            {

            }
            return null;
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
