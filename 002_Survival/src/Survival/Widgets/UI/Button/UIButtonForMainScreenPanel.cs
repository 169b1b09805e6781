/*
 * A simple button with serialized scale and time settings, whose Listen override just passes the
 * callback to the base.
 */
using UnityEngine;

namespace Survival.Widgets.UI.Button
{
    public class UIButtonForMainScreenPanel : UISimpleButton
    {
        [SerializeField]
        private float _scale;
        [SerializeField]
        private float _time;

        public override void Listen(System.Action click)
        {
            base.Listen(click);
        }
    }
}
