using Survival.Windows;

namespace Survival.Signals
{
    /// <summary>
    /// The screen changed state (home, opened...).
    /// </summary>
    public class ScreenStateChange : Signal<ScreenState>
    {
        public void Handle(ScreenState state) => Invoke(state);
    }
}
