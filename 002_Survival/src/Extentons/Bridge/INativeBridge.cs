namespace Extentons.Bridge
{
    /// <summary>
    /// Calls into the platform's native side: a static method by name, with its arguments.
    /// </summary>
    public interface INativeBridge
    {
        T CallStatic<T>(string methodName, params object[] args);
    }
}
