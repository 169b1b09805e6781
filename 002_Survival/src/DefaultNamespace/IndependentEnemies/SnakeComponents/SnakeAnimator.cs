/*
 * A snake version of the enemy animator in which each Show call only writes a line to the Unity
 * console, and ShowGetUp also sets _iGetUp.
 */
using DefaultNamespace.IndependentEnemies.StandardComponents;
using UnityEngine;

namespace DefaultNamespace.IndependentEnemies.SnakeComponents
{
    public class SnakeAnimator : IndependentEnemyAnimator
    {
        private bool _iGetUp;
        
        public override void ShowHit()
        {
            Debug.Log("I Hit!");
        }

        public override void ShowGetUp()
        {
            _iGetUp = true;
            Debug.Log("Snake is get up!");
        }

        public override void ShowDeath()
        {
            Debug.Log("Snake is dead");
        }

        public override void ShowAttack()
        {
            Debug.Log("Snake is attack u");
        }
    }
}
