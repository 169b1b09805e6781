using Survival.Widgets.UI.Controll;
using UnityEngine;

namespace Survival.Player3d
{
	public class Player3dManager
	{
        private readonly Player3dView _view;

        /// <summary>
        /// Turning speed for the preview, applied to horizontal touchpad drags; _angle accumulates
        /// the result.
        /// </summary>
        private const float ROTATE_SPEED = 25f;
        private float _angle;

        public void Listen(UITouchpad touchpad)
        {
            return;
        }

        private void OnMoveX(float delta)
        {
            return;
        }
	}
}
