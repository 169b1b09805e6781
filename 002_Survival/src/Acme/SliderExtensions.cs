using System;
using UnityEngine.UI;

namespace Acme
{
    /// <summary>
    /// Listening to a slider's value with a plain Action.
    /// </summary>
    public static class SliderExtensions
    {
        public static void AddListenerOnValueChanged(this Slider slider, Action<float> onChanged)
        {
            slider.onValueChanged.AddListener(value => onChanged?.Invoke(value));
        }

        public static void RemoveAllListeners(this Slider slider)
        {
            slider.onValueChanged.RemoveAllListeners();
        }
    }
}
