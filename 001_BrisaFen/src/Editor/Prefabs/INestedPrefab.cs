namespace BrisaFen.Editor.Prefabs
{
    /// <summary>
    /// Implemented by NestedPrefab; nothing calls through it, so it declares no members.
    /// </summary>
    public interface INestedPrefab
    {
    }
}
