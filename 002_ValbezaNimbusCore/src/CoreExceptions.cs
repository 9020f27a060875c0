using System;

namespace Valbeza.Nimbus.Core
{
    /// <summary>
    /// Builds the exceptions Nimbus Core raises; callers throw them or pass on their Message.
    /// </summary>
    public static class CoreExceptions
    {
        public static ArgumentException InvalidArgumentValue()
        {
            return new ArgumentException("Invalid argument value.");
        }

        public static ArgumentException ObjectDoesNotImplemetInterface(string objectType, string interfaceType)
        {
            return new ArgumentException(string.Format("Object of type {0} does not implement interface {1}.", objectType, interfaceType));
        }
    }
}
