using System;
using UnityEngine;

namespace InteractableDescription.NewDescriptions.Handlers
{
    public partial class ItemDescriptionWindowManager
    {
        private bool _isListen;

        /// <summary>
        /// The window shown over the HUD closes there: it stops listening and forgets its description.
        /// </summary>
        public override void Hide(Action onComplete = null)
        {
            _isListen = false;
            _view.Unlisten();
            _value = null;
            _hudInterface.HideHud();
            onComplete?.Invoke();
        }

        /// <summary>
        /// Keeps a window of that size inside the screen's borders beside its point.
        /// </summary>
        private void SetPosition(float width, float height)
        {
            var position = _value.Position;
            position.x = Mathf.Min(position.x, (1 - SCREEN_BORDER_X) * Screen.width - width);
            position.y = Mathf.Max(position.y, SCREEN_BORDER_Y * Screen.height + height);
            _view.SetPosition(position);
        }
    }
}
