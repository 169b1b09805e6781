namespace UI
{
    /// <summary>
    /// The camping screen's rest hiding, bound by MapInstaller to CampingViewModel.
    /// </summary>
    public interface IHideNeedRest
    {
    }
}
