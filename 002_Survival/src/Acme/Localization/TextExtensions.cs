using UnityEngine.UI;

namespace Acme.Localization
{
    public static class TextExtensions
    {
        /// <summary>
        /// Shows a row of text that is already localized.
        /// </summary>
        public static void Row(this Text text, string row)
        {
            text.text = row;
        }
    }
}
