using System;

namespace Survival.Signals
{
    /// <summary>
    /// The screens a panel tells it opened, and the signal that tells it (a wonder's or not).
    /// </summary>
    public enum ScreenLabels
    {
        Christmas
    }

    public static class DefaultSignals
    {
        public static readonly ScreenChange ScreenStateChange = new ScreenChange();

        public class ScreenChange
        {
            public event Action<ScreenLabels, bool> OnChange;

            public void Invoke(ScreenLabels label, bool isWonder) => OnChange?.Invoke(label, isWonder);
        }
    }
}
