using System;
using DefaultNamespace;

namespace Game.Commands
{
    /// <summary>
    /// The game screen's commands: hiding the screen (by the uid of what covers it) and showing it again
    /// (with the kind of alert to bring back); listeners subscribe to each command's OnSignalInvoke.
    /// </summary>
    public static class GameScreenCommands
    {
        public static class GameHideScreenCommand
        {
            public static event Action<string> OnSignalInvoke;

            public static void Invoke(string uid) => OnSignalInvoke?.Invoke(uid);
        }

        public static class GameShowScreenCommand
        {
            public static event Action<AlertTypes> OnSignalInvoke;

            public static void Invoke(AlertTypes type) => OnSignalInvoke?.Invoke(type);
        }
    }
}
