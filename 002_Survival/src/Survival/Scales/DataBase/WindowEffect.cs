namespace Survival.Scales.DataBase
{
    /// <summary>
    /// The effect row a station's recipe shows.
    /// </summary>
    public class WindowEffect : WindowView
    {
    }
}
