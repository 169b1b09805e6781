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

        /// <summary>
        /// Horizontal drags across the touchpad turn the player's model.
        /// </summary>
        public void Listen(UITouchpad touchpad)
        {
            touchpad.MoveX += OnMoveX;
        }

        private void OnMoveX(float delta)
        {
            _angle += delta * ROTATE_SPEED * Time.deltaTime;
            _view.SetAngle(_angle);
        }

        /// <summary>
        /// The model the preview shows; it dresses again as a backpack or cloth is put on or off.
        /// </summary>
        public IPlayer3d CurrentPlayer => _view;

        public void OnBackpackEquip() => _view.UpdateCloth();

        public void UpdateBody(string icon, bool worn) => _view.UpdateCloth();
	}
}
