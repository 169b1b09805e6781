namespace BrisaFen.Editor.Prefabs
{
    /// <summary>
    /// Implemented by Prefab; nothing calls through it, so it declares no members.
    /// </summary>
    public interface IPrefab
    {
    }
}
