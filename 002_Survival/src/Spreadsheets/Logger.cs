namespace Spreadsheets
{
    /// <summary>
    /// The game's debug log, written to the engine's log.
    /// </summary>
    public static class Logger
    {
        public static void Debug(string message) => UnityEngine.Debug.Log(message);
    }
}
