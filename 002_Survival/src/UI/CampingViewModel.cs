namespace UI
{
    /// <summary>
    /// The camping window's model, bound by MapInstaller as IHideNeedRest.
    /// </summary>
    public class CampingViewModel : IHideNeedRest
    {
    }
}
