/*
 * Parses a GUID string without throwing: any exception from the Guid constructor, null input
 * included, gives false with Guid.Empty.
 */
using System;

namespace Valbeza.Nimbus.Core
{
    /// <summary>
    /// Contains useful conversion utilities.
    /// </summary>
    public static class Converter
    {
        public static bool TryParseGuid(string g, out Guid guid)
        {
            try
            {
                guid = new Guid(g);
                return true;
            }
            catch (Exception)
            {
                guid = Guid.Empty;
                return false;
            }
        }
    }
}
