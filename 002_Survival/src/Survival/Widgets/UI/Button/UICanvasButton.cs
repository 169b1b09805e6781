/*
 * A button on its own Canvas. Move turns the canvas on and places the button at a world point,
 * while Show only turns the canvas on or off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets.UI.Button
{
    public class UICanvasButton : UISimpleButton
    {
        [SerializeField]
        private Canvas _canvas;

        public void Move(Vector3 point)
        {
            _canvas.enabled = true;
            transform.position = point;
        }

        public void Show(bool on) =>
            _canvas.enabled = on;
    }
}
