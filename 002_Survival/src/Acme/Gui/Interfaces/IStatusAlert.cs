using Survival.Scales.Interfaces;

namespace Acme.Gui.Interfaces
{
    /// <summary>
    /// An alert window for low statuses: Show tells whether the status is its own and low, GetNm names its status by index.
    /// </summary>
    public interface IStatusAlert
    {
        bool Show(IStatus status);

        string GetNm(int index);
    }
}
