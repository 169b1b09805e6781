/*
 * Abstract component exposing a Text property; subclasses implement it and SetText.
 */
using UnityEngine;

namespace Other.UISupport
{
    public abstract class AutosizeTextRect : MonoBehaviour
    {
        public abstract string Text { get; set; }

        protected abstract void SetText(string text);
    }
}
