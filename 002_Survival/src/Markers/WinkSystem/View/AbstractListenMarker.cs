/*
 * Base for clickable sprite markers that pitch a head transform toward a target and hide it when
 * out of range. LookAt does the shared distance check and tilt, and leaves the visibility decision
 * to the subclass's PostLookAt. Show toggles only the head object. Click handlers are set with
 * Listen, chained with AddListen, cleared with Unlisten and fired through Click.
 */
using System;
using Markers.WinkSystem.Data;
using Markers.WinkSystem.Interfaces;
using UnityEngine;

namespace Markers.WinkSystem.View
{
    public abstract class AbstractListenMarker : AbstractSpriteMarker, IListen, IClick
    {
        [SerializeField] protected Transform _headTransform;
        [SerializeField] protected Transform _pivot;
        /// <summary>
        /// Click fires only while this value is at most 0.5, unless the call forces it.
        /// </summary>
        public float _timer;
        private Action _onClick;

        public virtual StateMarker GetState()
        {
            return StateMarker.None;
        }

        public abstract void ListenStateChange(Action<StateMarker> action);

        private void OnDrawGizmos()
        {
        }

        public override void LookAt(Vector3 cameraDirection, Vector3 target)
        {
            if (!_show) return;
            var direction = target - _pivot.position;
            var magnitude = direction.sqrMagnitude;

            // Both sides are squared, so with max 1000 a target more than 1000 units from the
            // pivot hides the head.
            if (magnitude > _maxSqrDistance)
            {
                Show(false);
                return;
            }
            
            // The subclass gets the screen centre with z set to 1, and it stops the tilt by
            // returning false.
            if(!PostLookAt(direction, magnitude, cameraDirection, 
                   new Vector3(Screen.width, Screen.height, 1) * 0.5f))
                return;

            var directionLook = target - _headTransform.position;
            // Pitch in degrees from the rise over the horizontal distance. It is negative when the
            // target is above the head, and a target straight above or below gives ±90.
            var lookAngle = (Mathf.Atan(-directionLook.y / Vector3.ProjectOnPlane(directionLook, new Vector3(0, 1, 0)).magnitude) * Mathf.Rad2Deg);

            // Tilt fades in with distance: 0 near the minimum, full once 55% of the way to the
            // maximum. The minimum is already squared here.
            magnitude = Mathf.InverseLerp(_minSqrDistance - 2, _maxSqrDistance, magnitude);
            magnitude = Mathf.InverseLerp(0f, 0.55f, magnitude);
            // Example with min 20 and max 1000: a squared distance of 275,000 maps to about 0.27,
            // then to 0.5, so half the pitch is applied.
            lookAngle *= magnitude;
            _headTransform.SetLocalEulerAngles2(lookAngle, 0, 0);
        }

        public override Vector3 GetPivotPosition()
        {
            return _pivot.position;
        }
        
        public abstract bool PostLookAt(Vector3 direction, float sqrMagnitude, Vector3 camForvard, Vector3 uvCoord);

        /// <summary>
        /// The head holds what the marker draws.
        /// </summary>
        protected override void Show(bool on)
        {
            _headTransform.gameObject.SetActive(on);
        }

        public void Listen(Action onClick)
        {
            _onClick = onClick;
        }

        public void AddListen(Action onClick)
        {
            _onClick += onClick;
        }

        public void Unlisten()
        {
            _onClick = null;
        }

        public void Click(bool always = false)
        {
            // Passing always bypasses the timer; with no handler set, nothing happens.
            if (_onClick != null && (always || _timer <= 0.5f))
            {
                _onClick();
            }
        }
        
        
    }
}
