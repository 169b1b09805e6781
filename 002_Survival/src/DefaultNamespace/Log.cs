namespace DefaultNamespace
{
    /// <summary>
    /// The game's debug log, by topic.
    /// </summary>
    public static class Log
    {
        public static void Debug(string message) => UnityEngine.Debug.Log(message);

        public static void Debug(LogTopic topic, string message) => UnityEngine.Debug.Log("[" + topic + "] " + message);
    }

    public enum LogTopic
    {
        IAP
    }
}
