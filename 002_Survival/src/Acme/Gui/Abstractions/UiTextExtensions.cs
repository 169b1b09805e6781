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

        /// <summary>
        /// The text back as it comes from the pool: empty, to be set again.
        /// </summary>
        public static Text Pooled(this Text text)
        {
            text.text = "";
            return text;
        }
    }
}
