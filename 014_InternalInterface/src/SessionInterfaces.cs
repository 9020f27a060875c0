namespace InternalInterface
{
    /// <summary>
    /// Part of ISrvSession; its callers use no member of it.
    /// </summary>
    public interface IPreTransactional
    {
    }

    /// <summary>
    /// Part of ISrvSession; its callers use no member of it.
    /// </summary>
    public interface ISessionPathTranslator
    {
    }
}
