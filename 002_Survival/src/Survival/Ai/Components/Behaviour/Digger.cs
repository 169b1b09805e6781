/*
 * Moves an enemy under the ground and back up. StartDig puts both the agent and the locator at
 * Point's x and z but at the dig controller's MinimumBorder height. It then hands EndDig to the
 * dig controller as the callback that sets both positions to Point. Initialize must come first,
 * because it supplies all three controllers.
 */
using DG.Tweening;
using Survival.Ai.Components.Interfaces;
using UnityEngine;

namespace Survival.Ai.Components.Behaviour
{
    public class Digger : MonoBehaviour, IMover, IPause
    {
        public bool Pause { set => _isPause = value; }
        
        private IMoveController _controller;
        private ILocatorController _locator;
        private IDigController _digController;
        public Vector3 Point { get; set; }
        public float MinDistance { get; set; }
        public float Speed { set => _speed = value; }
        
        private float _speed;
        
        private bool _isPause;

        public void Initialize(object controller, float speed)
        {
            // One object fills all three roles, so it must implement IMoveController,
            // IDigController and ILocatorController, or one of these casts throws
            // InvalidCastException.
            _controller = (IMoveController)controller;
            _digController = (IDigController)controller;
            _locator = (ILocatorController)controller;
            _speed = speed;
        }

        public void StartDig() => 
            MoveUnder();

        private void MoveUnder()
        {
            var position = new Vector3(Point.x, _digController.MinimumBorder, Point.z);
            _controller.AgentPosition = position;
            _locator.MovePosition(position);
            _digController.Dig(EndDig);
        }

        private void EndDig()
        {
            _controller.AgentPosition = Point;
            _locator.LocatorPosition = Point;
        }

        private void OnDrawGizmos()
        {
            if (_digController != null)
            {
                // Drawn at world x and z of zero, marking only the dig height.
                var up = new Vector3(0, _digController.MinimumBorder, 0);
                Gizmos.DrawWireSphere(up, 1);
            }
        }
    }
}
