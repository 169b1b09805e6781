namespace DefaultNamespace
{
    /// <summary>
    /// The HUD finished loading its panels (a signal, only declared).
    /// </summary>
    public interface IHudInitializationFinished
    {
    }
}
