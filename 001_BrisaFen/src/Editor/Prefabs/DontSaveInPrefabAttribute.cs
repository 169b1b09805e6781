using System;

namespace BrisaFen.Editor.Prefabs
{
    /// <summary>
    /// Marks a component that is not saved into prefab assets.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DontSaveInPrefabAttribute : Attribute
    {
    }
}
