namespace Survival.Widgets.UI.Button
{
    /// <summary>
    /// The sound a button plays when clicked, and how it sounds on touch.
    /// </summary>
    public enum UISoundType
    {
        Regular,
        NonPrice
    }

    public enum SoundTouchBehaviour
    {
        Disable,
        Success
    }
}
