using System;

namespace ProductPointService.Event
{
    public static class EventManagerFactory
    {
        /// <summary>
        /// A single instance shared by every part. The static readonly field is created only once.
        /// </summary>
        private static readonly EventManager _eventManager = new EventManager();

        public static EventManager EventManager
        {
            get { return _eventManager; }
        }
    }

    /// <summary>
    /// The events the Client Manager's parts pass to each other.
    /// </summary>
    public class EventManager
    {
        public event EventHandler<ServiceStartEventArgs> ServiceStarted;
        public event EventHandler<ServiceStopEventArgs> ServiceStoped;
        public event EventHandler FormClose;

        public void SimulateServiceStop()
        {
            // Copying to a local first means an unsubscribe between the null check and the call
            // cannot leave a null handler.
            EventHandler<ServiceStopEventArgs> handler = ServiceStoped;
            if (handler != null)
            {
                // Handlers run on the caller's thread.
                handler(this, new ServiceStopEventArgs());
            }
        }

        public void SimulateFormClose()
        {
            EventHandler handler = FormClose;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    public class ServiceStartEventArgs : EventArgs
    {
        public ServiceStartEventArgs(DateTime time, int pid, string version)
        {
        }
    }

    public class ServiceStopEventArgs : EventArgs
    {
    }
}
