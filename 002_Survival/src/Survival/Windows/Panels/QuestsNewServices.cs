using System;
using UnityEngine;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// Set when a quest panel action plays its widget sound.
    /// </summary>
    public static class WidgetAudio
    {
        public static bool _indeshniho;
    }

    /// <summary>
    /// The current time in UTC.
    /// </summary>
    public static class RemoteTimeWrapper
    {
        public static DateTime CurrentUtcTime => DateTime.UtcNow;
    }

    public static class TimeController
    {
        /// <summary>
        /// A quest may be added while the time since the first stored quest started has not run backwards.
        /// </summary>
        public static bool TimingAding(double comulatedTime) => comulatedTime >= 0;
    }

    /// <summary>
    /// Writes the quest panel's messages to the log.
    /// </summary>
    public static class DebugScreenService
    {
        public static void Log(string message) => Debug.Log(message);

        public static void LogError(string message) => Debug.LogError(message);
    }

    /// <summary>
    /// Told when the achievements change.
    /// </summary>
    public static class MarkAchievements
    {
        public static event Action _OnAchievementsChanged;
    }
}
