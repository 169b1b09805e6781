namespace MainScreen.Calc
{
    /// <summary>
    /// A total of the main screen, bound by MapInstaller as a single instance.
    /// </summary>
    public class RarityTotal
    {
    }
}
