using UnityEngine.Events;

namespace Survival.Windows
{
    /// <summary>
    /// Tells the HUD which screen is open: EventOnScreenStateChange is raised with the new state.
    /// </summary>
    public class OpenWindow
    {
        public readonly UnityEvent<ScreenState> EventOnScreenStateChange = new UnityEvent<ScreenState>();
    }
}
