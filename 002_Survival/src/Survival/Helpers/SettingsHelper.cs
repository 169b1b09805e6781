using System;
using System.Collections.Generic;

namespace Survival.Helpers
{
    /// <summary>
    /// The game's global settings: the island the player is at, the anchor the islands were spawned
    /// around, and the levels of island loot.
    /// </summary>
    public static class SettingsHelper
    {
        public static GlobalSettings GlobalSettings { get; } = new GlobalSettings();
    }

    public class GlobalSettings
    {
        /// <summary>
        /// The island the player is at (its number), -1 for none.
        /// </summary>
        public int CurrentIslandIndex = -1;

        public SettingValue<int?> CurrentSpawnAnchor = new SettingValue<int?>();

        public LevelLink Link = new LevelLink();
    }

    [Serializable]
    public class SettingValue<T>
    {
        public T Value;
    }

    /// <summary>
    /// The levels of island loot, from 1: each raises the chance of every box spawn by its value in percent.
    /// </summary>
    public class LevelLink
    {
        public List<SettingValue<int>> Levels = new List<SettingValue<int>>();

        public SettingValue<int> GetLevelOrNull(int level) => level >= 1 && level <= Levels.Count ? Levels[level - 1] : null;
    }

    public static class NullableExtensions
    {
        public static T NullOrDefaultValue<T>(this T? value, T defaultValue) where T : struct => value ?? defaultValue;
    }
}
