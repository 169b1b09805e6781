using DG.Tweening;
using UnityEngine;

namespace Survival
{
    /// <summary>
    /// A chain of animations of one object (GameObject.Animate): each step starts when the one before ends.
    /// </summary>
    public class GameObjectAnimation
    {
        private readonly Transform _transform;
        private readonly Sequence _sequence = DOTween.Sequence();

        public GameObjectAnimation(Transform transform)
        {
            _transform = transform;
            _sequence.Pause();
        }

        /// <summary>
        /// Scales the object to the scale over that time, after waiting the delay.
        /// </summary>
        public GameObjectAnimation Scale(Vector3 scale, float time, float delay)
        {
            _sequence.AppendInterval(delay).Append(_transform.DOScale(scale, time));
            return this;
        }

        public GameObjectAnimation Delay(float delay)
        {
            _sequence.AppendInterval(delay);
            return this;
        }

        public void Execute() => _sequence.Play();
    }
}
