namespace BrisaFen.Editor.Prefabs
{
    /// <summary>
    /// Implemented by ReferenceCollection; nothing calls through it, so it declares no members.
    /// </summary>
    public interface IReferenceCollection
    {
    }
}
