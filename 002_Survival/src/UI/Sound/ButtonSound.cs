namespace UI.Sound
{
    /// <summary>
    /// The buttons' sound, bound by MapInstaller as a single instance.
    /// </summary>
    public class ButtonSound
    {
    }
}
