namespace InternalInterface
{
    /// <summary>
    /// Marks the argument types of events raised through IEventManager (the classes in Events/).
    /// </summary>
    public interface IEventArgs
    {
    }

    /// <summary>
    /// Marks an object that event handlers are registered for with IEventManager.
    /// </summary>
    public interface IEventListener
    {
    }

    /// <summary>
    /// Marks the sender of an event raised through IEventManager.
    /// </summary>
    public interface IEventProducer
    {
    }

    /// <summary>
    /// The notification manager that INotificationManagerFactory creates over an event manager.
    /// </summary>
    public interface INotificationManager
    {
    }
}
