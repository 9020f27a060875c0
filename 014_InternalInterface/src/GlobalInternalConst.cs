using System;

namespace InternalInterface
{
    public static class GlobalInternalConst
    {
        #region GlobalConstants

        /// <summary>
        /// A const is copied into calling assemblies when they compile, so changing it needs them
        /// rebuilt.
        /// </summary>
        public const string Version = "some version";

        #endregion

        /// <summary>
        /// Shared across the app domain and null until assigned.
        /// </summary>
        private static IAgent _agent = null;
        /// <summary>
        /// Access to the Agent being used by the client infrastructure
        /// </summary>
        public static IAgent Agent
        {
            get
            {
                return _agent;
            }
            set
            {
                _agent = value;
            }
        }
    }
}
