/*
 * Turns joystick axis values into pitch, yaw and radius changes on a CameraData, by registering
 * its handlers as axis feedback.
 */
using UnityEngine;

namespace Survival.PhotoMode.Camera.Controllers
{
    public class SphereMove
    {
        private const int MAX_RADIUS = 30;
        private Joystick _joystick;
        private CameraData _data;

        public void Listen(Joystick joystick, CameraData data)
        {
            _joystick = joystick;
            _data = data;
            Initialize();
        }

        /// <summary>
        /// The joystick's pitch, up-down and sideways axes turn and move the camera.
        /// </summary>
        private void Initialize()
        {
            // Missing axes are skipped.
            _joystick.Pitch?.SetFeedback(Pitch);
            _joystick.UpDown?.SetFeedback(UpDown);
            _joystick.Sideways?.SetFeedback(Sideways);
        }

        private void Pitch(float x)
        {
            // An input of 75 sets pitch -0.5.
            _data.SetPitch(-x / 150f);
            CorrectAngle(_data.Shoulder);
        }

        private void UpDown(float x)
        {
            var value = -x / (2f * 100f);
            // The two negations cancel, so the radius is x / 100: x = 50 sets both radii to 0.5.
            var y = value * 2f * -1f;
            _data.MaxRadius = _data.MinRadius = y;
        }

        private void Sideways(float y)
        {
            // y = 100 adds 0.5 to the yaw.
            var angle = y / (2f * 100f);

            _data.AddYaw(angle);
            CorrectAngle(_data.Shoulder);
        }

        private void CorrectAngle(float shoulder) { }
    }
}
