/*
 * Chooses which of four screen-edge overlays to flash when the player takes damage from a
 * direction, using the angle between the player's forward and that direction.
 */
using Survival.Views;
using Survival.Widgets.UI;
using DG.Tweening;
using UnityEngine;
using Zenject;

namespace Survival.Widgets
{
    public class UIZoneDamage : MonoBehaviour
    {
        [Inject] private Movement _player;

        [SerializeField] private UIAlphaDecaying _zoneFront;
        [SerializeField] private UIAlphaDecaying _zoneBack;
        [SerializeField] private UIAlphaDecaying _zoneRight;
        [SerializeField] private UIAlphaDecaying _zoneLeft;
        
        private float _angle;
        private Vector3 _forward;
        private Vector3 _direction;

        public void Act(float amount, Vector3 damage)
        {
            _direction = damage;
            _forward = _player.transform.forward;

            // Vector3.Angle gives 0 to 180 degrees with no side, so left and right come from
            // LeftOrRight.
            _angle = Vector3.Angle(_forward, _direction);
            var isRight = LeftOrRight(_forward, _direction) > 0;

            var value = amount;

            int index = 0;
            var angles = DataController.I._loaded.UI.ZoneAngles;
            // The first threshold above the angle picks the zone: 0 front, 1 left or right side, 2
            // back, 3 left. If no threshold exceeds the angle, index stays 0 and the front
            // flashes.
            for (int i = 0; i < angles.Length; i++)
            {
                if (_angle < angles[i])
                {
                    index = i;
                    break;
                }
            }

            if (index == 0)
            {
                _zoneFront.Act(value);
            }
            else if (index == 1)
            {
                if (isRight)
                    _zoneRight.Act(value);
                else
                    _zoneLeft.Act(value);
            }
            else if (index == 2)
            {
                _zoneBack.Act(value);
            }
            else if (index == 3)
            {
                _zoneLeft.Act(value);
            }
        }

        private static float LeftOrRight(Vector3 a, Vector3 b)
        {
            // The up component of the cross product is positive when b lies to the right of a:
            // forward (0,0,1) and right (1,0,0) give (0,1,0), a dot of 1.
            var perAB = Vector3.Cross(a, b);
            var dot = Vector3.Dot(perAB, Vector3.up);
            return dot;
        }
    }
}
