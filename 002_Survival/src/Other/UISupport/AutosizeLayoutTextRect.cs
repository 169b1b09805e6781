/*
 * Exposes the text of a TextMeshPro label to callers through the overridden Text property, reading
 * and writing the label directly, while the overridden SetText does nothing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Other.UISupport
{
    [RequireComponent(typeof(LayoutElement))]
    public class AutosizeLayoutTextRect : AutosizeTextRect
    {
        [SerializeField] private LayoutElement _layout;
        [SerializeField] private TMP_Text _text;

        [SerializeField] private int _minRectSize;
        [SerializeField] private int _maxRectSize;

        /// <summary>
        /// Get and set both go straight to the serialized TMP_Text, so _text must be assigned in
        /// the inspector.
        /// </summary>
        public override string Text
        {
            get { return _text.text; }
            set
            {
                _text.text = value;
            }
        }

        protected override void SetText(string text)
        {
        }
    }
}
