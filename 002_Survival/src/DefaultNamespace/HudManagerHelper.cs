namespace DefaultNamespace
{
    /// <summary>
    /// Helps the HUD load its panels; only bound (by the noise installer).
    /// </summary>
    public class HudManagerHelper
    {
    }
}
