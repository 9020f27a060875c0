using System;

namespace Valbeza.Nimbus.Core
{
    /// <summary>
    /// Provides methods to assert the validity of method/constructor arguments.
    /// </summary>
    public static class ArgumentAssert
    {
        /// <summary>
        /// Asserts that a specified parameter is not null; if it is, throws an exception.
        /// </summary>
        /// <typeparam name="T">the type of object to assert</typeparam>
        /// <param name="parameterValue">the object to assert</param>
        /// <param name="parameterName">the name of the parameter being asserted</param>
        /// <exception cref="ArgumentNullException">if parameterValue is null</exception>
        public static void IsNotNull<T>(T parameterValue, string parameterName)
        {
            // For value types this comparison is always false, so only reference and nullable
            // arguments can fail.
            if (null == parameterValue)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Asserts that a string parameter is not null or empty; if it is, throws an exception.
        /// </summary>
        /// <param name="parameter">the string to assert</param>
        /// <param name="parameterName">the name of the parameter being asserted</param>
        /// <exception cref="ArgumentException">if the parameter, when taken as a string, is null or empty</exception>
        public static void IsNotNullOrEmpty(string parameter, string parameterName)
        {
            if (String.IsNullOrEmpty(parameter))
            {
                // Empty strings are rejected as well as null, and both raise ArgumentException
                // rather than ArgumentNullException, with the message taken from CoreExceptions.
                throw new ArgumentException(CoreExceptions.InvalidArgumentValue().Message, parameterName);
            }
        }
    }
}
