using UnityEngine;

namespace InteractableDescription.Views
{
    public abstract partial class BaseDescription
    {
        /// <summary>
        /// The container the card sits in; its own BaseDescription runs the close animation.
        /// </summary>
        protected Transform Parent => transform.parent;

        /// <summary>
        /// Places the card beside its target's position; moveable follows the target on each Draw.
        /// </summary>
        protected void SetPosition(RectTransform target, bool moveable) => Init(target.position, moveable);

        /// <summary>
        /// Shows the card beside the target for its lifetime.
        /// </summary>
        public void Show(RectTransform target)
        {
            gameObject.SetActive(true);
            _active = true;
            SetPosition(target, _moveable);
            Draw();
            AddLifeTime();
        }

        /// <summary>
        /// The card's rect and canvas group it opens and closes by; a card is shown by Activate.
        /// </summary>
        protected RectTransform Rect => (RectTransform)transform;
        protected CanvasGroup Cg => _canvasGroup;

        public void Activate() => gameObject.SetActive(true);

        protected static string FirstCharUpperInvariant(string text) =>
            string.IsNullOrEmpty(text) ? text : char.ToUpperInvariant(text[0]) + text.Substring(1);
    }
}
