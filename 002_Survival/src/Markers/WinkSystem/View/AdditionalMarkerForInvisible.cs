/*
 * On-screen button that stands in for a pointer whose target is not visible. Icons are registered
 * per mark type with AddIcon. ShowAdditionalMarkerForInvisible picks the icon for the pointer's
 * mark type, computes a screen offset and rotation from the target's direction, shows itself and
 * switches the pointer off. Hide and Show(bool, pos) toggle visibility directly.
 */
using System.Collections.Generic;
using Survival.Views.Panels;
using UnityEngine;
using UnityEngine.UI;
using Survival.Widgets.UI.Button;
using Markers.WinkSystem.Data;

namespace Markers.WinkSystem.View
{
    public class AdditionalMarkerForInvisible : UISimpleButton
    {
        [SerializeField] private RectTransform _back;
        [SerializeField] private Image _icon;
        private readonly Dictionary<string, Sprite> _icons = new();

        private void SetIcon(Sprite sprite)
        {
            _icon.sprite = sprite;
        }

        public void AddIcon(string station, Sprite icon)
        {
            // Dictionary.Add throws ArgumentException for a key that is already registered.
            _icons.Add(station, icon);
        }

        public void ShowAdditionalMarkerForInvisible(UiPointer uiPointer, Vector3 position, MarkData data)
        {
            data?.Show();
            // An unregistered mark type leaves the image with no sprite.
            var sprite = _icons.TryGetValue(uiPointer.PointerView.MapMarkType, out var icon) ? icon : null;
            SetIcon(sprite);
            _back.anchoredPosition = ScorePos(uiPointer, position);
            SetVisible(true);
            uiPointer.SetOn(false);
        }

        public void Hide()
        {
            SetVisible(false);
        }

        private Vector3 ScorePos(UiPointer uiPointer, Vector3 position)
        {
            float angleDegBetweenCameraDirectionAndTargetDirection;
            // When the map camera is active, the angle runs from camera forward to the target,
            // signed about the screen-up axis. Otherwise it is the angle at the player between the
            // direction back to the marker and the direction to the target, signed by the cross
            // product against screen up.
            if (uiPointer.CheckCameraAction())
            {
                var cameraTransform = uiPointer.MapCamera.transform;
                var forward = cameraTransform.forward;
                var fPos = cameraTransform.position;
                var targetDir = position - fPos;
                angleDegBetweenCameraDirectionAndTargetDirection = Vector3.SignedAngle(forward, targetDir, uiPointer.ScreenUp);
            }
            else
            {
                var mark = uiPointer.MarkerView.transform.position;
                var player = uiPointer.PlayerHead.position;
                var markToPlayer = player - mark;
                var targetDir = position - player;
                var cross = Vector3.Cross(markToPlayer.normalized, targetDir.normalized);
                angleDegBetweenCameraDirectionAndTargetDirection =
                    Vector3.Angle(markToPlayer, targetDir) * Mathf.Sign(Vector3.Dot(cross, uiPointer.ScreenUp));
            }

            var screenHalf = new Vector3(Screen.width, Screen.height) * 0.5f;

            // Maps the angle onto an ellipse the size of half the screen. Example on 1920×1080 at
            // 30°: y = 0.5·540 = 270 and x = −0.866·960 ≈ −831.
            var y = Mathf.Sin(angleDegBetweenCameraDirectionAndTargetDirection * Mathf.Deg2Rad) * screenHalf.y;
            var x = -Mathf.Cos(angleDegBetweenCameraDirectionAndTargetDirection * Mathf.Deg2Rad) * screenHalf.x;

            if (Mathf.Abs(y) > screenHalf.y)
            {
                var value = Mathf.Tan(Mathf.PI * 0.5f - angleDegBetweenCameraDirectionAndTargetDirection * Mathf.Deg2Rad) * screenHalf.y;
                x *= -Mathf.Sign(x);
                y = value * Mathf.Sign(x);
            }
            else
            {
                // In this branch x becomes its absolute value, 831 in the example.
                x *= Mathf.Sign(x);
            }

            // Flipped so that a positive angle gives a negative y; the example ends at (831,
            // −270).
            y *= -1.0f;

            float angleInRadians = angleDegBetweenCameraDirectionAndTargetDirection * Mathf.Deg2Rad;
            // The radian value is converted back to degrees before the clamp to ±90.
            float angleInRadiansTreated = angleInRadians * 180 / Mathf.PI;
            // The back rotation follows the same angle but is capped at ±90°, so 30° rotates by
            // 30° while 120° stops at 90°.
            var angleInRadiansClamped = Mathf.Clamp(angleInRadiansTreated, -90.0f, 90.0f);

            _back.localRotation = Quaternion.Euler(0.0f, 0.0f, angleInRadiansClamped);

            return new Vector3(x, y, 0);
        }

        public void Show(bool isShow, Vector3 pos)
        {
            _back.anchoredPosition = pos;
            SetVisible(isShow);
        }
    }
}
