using UnityEngine;

namespace Acme.Joys
{
    /// <summary>
    /// Moves the player's body as the joysticks steer it: the direction and speed set last are
    /// applied each frame.
    /// </summary>
    public class JoysPlayer : MonoBehaviour
    {
        private Vector3 _direction;
        private float _sensitivity = 1f;

        /// <summary>
        /// The speed the body moves at now; 0 when the sticks are let go.
        /// </summary>
        public float CurrentSpeed { get; private set; }

        /// <summary>
        /// While set, the camera may only be turned within limits.
        /// </summary>
        public bool LookLimited { get; set; }

        /// <summary>
        /// The move stick's push (X to the right, Y forward, each -1..1), added to the axes the body
        /// is steered by.
        /// </summary>
        public Vector2 Stick { get; set; }

        /// <summary>
        /// Forward and right are the sticks' axes (-1..1), taken along the body's own facing on the
        /// ground (a body leaning up or down still walks level); a half-pushed stick gives half the speed.
        /// </summary>
        public void SetDirection(float forward, float right, float speed)
        {
            forward += Stick.y;
            right += Stick.x;
            var direction = Vector3.ProjectOnPlane(transform.forward, Vector3.up).normalized * forward + transform.right * right;
            var push = Mathf.Clamp01(direction.magnitude);
            _direction = push > 0f ? direction.normalized : Vector3.zero;
            CurrentSpeed = push * speed;
        }

        /// <summary>
        /// Steers the body along a world direction, as the automatic walk to a target does.
        /// </summary>
        public void SetAutoDirection(Vector3 direction, float speed)
        {
            _direction = direction.normalized;
            CurrentSpeed = _direction == Vector3.zero ? 0f : speed;
        }

        /// <summary>
        /// How strongly the look stick turns the camera; 1 is the default.
        /// </summary>
        public void SetSensitivity(float value)
        {
            _sensitivity = value;
        }

        /// <summary>
        /// Turns the body about the up axis by a look drag, in degrees times the sensitivity.
        /// </summary>
        public void Look(float delta)
        {
            transform.Rotate(0f, delta * _sensitivity, 0f);
        }

        private void Update()
        {
            if (CurrentSpeed <= 0f)
                return;

            transform.position += _direction * CurrentSpeed * Time.deltaTime;
        }

        /// <summary>
        /// The input layer the sticks and buttons work in; On while the player may act.
        /// </summary>
        public Layer InputLayer = Layer.On;

        public bool Is(Layer layer) => InputLayer == layer;
    }

    public enum Layer
    {
        Off,
        On
    }
}
