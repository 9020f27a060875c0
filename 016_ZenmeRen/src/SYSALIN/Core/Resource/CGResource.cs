using System;
using System.Resources;

namespace SYSALIN.Core.Resource
{
    internal static class CGResource
    {
        /// <summary>
        /// The named string from the resources embedded for classType, or null when it has none.
        /// </summary>
        internal static string GetString(Type classType, string name)
        {
            return new ResourceManager(classType).GetString(name);
        }
    }
}
