using System;

namespace Survival.Islands.View.Windows.MapWindows
{
    /// <summary>
    /// The offers of the islands' districts (the shop's offers are its own windows): a check hands
    /// back to the window once they are looked at.
    /// </summary>
    public class DistrictOffers
    {
        public void Check(Action onChecked) => onChecked?.Invoke();
    }
}
