/*
 * On release, stops the press scaling and resets the target scale to one, then lets the base
 * handle the release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Survival.Widgets.UI.Button
{
    public partial class UIButton : UISimpleButton
    {
        public override void OnPointerUp(PointerEventData eventData)
        {
            _onScale = false;
            _targetScale = Vector3.one;
            base.OnPointerUp(eventData);
        }
    }
}
