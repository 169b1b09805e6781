namespace Acme.Extensions
{
    /// <summary>
    /// The scenes whose panels the HUD loads.
    /// </summary>
    public enum SceneName
    {
        Default,
    }
}
