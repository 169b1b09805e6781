namespace Survival.Widgets.UI.Button
{
    public partial class UIButton
    {
        /// <summary>
        /// Marks the button as the chosen one of its group (shown pressed down) or clears the mark.
        /// </summary>
        public void Set(bool on)
        {
            Down = on;
        }
    }
}
