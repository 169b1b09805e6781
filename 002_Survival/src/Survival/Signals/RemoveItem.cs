namespace Survival.Signals
{
    /// <summary>
    /// Removes an item.
    /// </summary>
    public class RemoveItem : Signal
    {
        /// <summary>
        /// The text that offers a video to take the thing away.
        /// </summary>
        public string GetVideoText(string item) => Acme.Localization.Controllers.LocalizationManager.Instance.Format("83", item);
    }
}
