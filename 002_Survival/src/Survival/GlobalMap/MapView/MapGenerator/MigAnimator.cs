/*
 * Starts an animation state on the object's Animator, with the range of choices set by Mig's
 * argument. An argument of 0 always plays SmallMigXY. Values below 3, negatives included, draw 0
 * or 1 and play SmallMigXY only on 0, leaving the current state on 1. Values of 3 and above log a
 * message and pick one of five states evenly.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    [RequireComponent(typeof(Animator))]
    public class MigAnimator : MonoBehaviour
    {
        private Animator _animator;
        
        void Awake()
        {
            _animator = GetComponent<Animator>();
        }

        public void Mig(int i = 0)
        {
            if (i == 0)
            {
                _animator.Play("SmallMigXY");
            }
            else if (i < 3)
            {
                // Random.Range with ints excludes the upper bound, so type is 0 or 1.
                var type = Random.Range(0, 2);
                switch (type)
                {
                    case 0:
                        _animator.Play("SmallMigXY");
                        break;
                }
            }
            else
            {
                Debug.Log("Вход в тестовый режим");
                // Draws 0 to 4, one value per case, so each state has a one-in-five chance.
                var type = Random.Range(0, 5);
                switch (type)
                {
                    case 0:
                        _animator.Play("SmallMigXY");
                        break;
                    case 1:
                        _animator.Play("MigZ");
                        break;
                    case 2:
                        _animator.Play("MigXYZ");
                        break;
                    case 3:
                        _animator.Play("StandXZ");
                        break;
                    case 4:
                        _animator.Play("StandZ");
                        break;
                }
            }
        }

        public void SetPosition(Vector3 position)
        {
            transform.position = position;
        }
    }
}
