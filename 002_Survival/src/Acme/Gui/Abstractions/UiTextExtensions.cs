using UnityEngine.UI;

namespace Acme.Gui.Abstractions
{
    public static class UiTextExtensions
    {
        /// <summary>
        /// Sets the text unless the value is null or empty, which leaves the text as it was.
        /// </summary>
        public static void SetTextIfNotEmpty(this Text text, string value)
        {
            if (!string.IsNullOrEmpty(value))
                text.text = value;
        }
    }
}
