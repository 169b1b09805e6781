namespace Survival.Windows.Panels
{
    /// <summary>
    /// The uid a panel goes by: its class's name.
    /// </summary>
    public static class UidFactory
    {
        public static string Get<T>() => typeof(T).Name;
    }
}
