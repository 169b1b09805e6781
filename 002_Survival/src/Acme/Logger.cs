namespace Acme
{
    /// <summary>
    /// The maker's log: a message with where it comes from, written to the engine's log.
    /// </summary>
    public static class Logger
    {
        public static void Info(string message, LogParam param) => UnityEngine.Debug.Log($"[{param.Source}] {message}");
    }

    public class LogParam
    {
        public string Source;

        public static LogParam CreateWithSource(object source) => new LogParam { Source = source?.GetType().Name };
    }
}
