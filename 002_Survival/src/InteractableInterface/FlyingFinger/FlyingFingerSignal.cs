using Survival.Signals;

namespace InteractableInterface.FlyingFinger
{
    /// <summary>
    /// Shows (true) the flying finger hints of a uid, or hides (false) the finger.
    /// </summary>
    public class FlyingFingerSignal : Signal<string, bool>
    {
    }
}
