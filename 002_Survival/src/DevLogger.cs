using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The developers' log: lines and named values by category, written to the game's log.
/// </summary>
public static class DevLogger
{
    private static readonly Dictionary<string, float> Values = new Dictionary<string, float>();

    public static void Log(string message, string category) => Debug.Log($"[{category}] {message}");

    /// <summary>
    /// Keeps the value under its name and logs it.
    /// </summary>
    public static void LogSet(string name, float value, string category)
    {
        Values[name] = value;
        Log($"{name} = {value}", category);
    }
}
