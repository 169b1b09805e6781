using System;

namespace BrisaFen.Editor.Prefabs
{
    /// <summary>
    /// Marks a component whose data is saved with the parent prefab it sits under.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SaveInParentAttribute : Attribute
    {
    }
}
