/*
 * Plays the hands rig's Animator states by name. PlayIdle records the switch callback and may
 * start an item state, and Switch later runs that callback. PlayUse and the pick-up coroutine play
 * use states whose names are built from animation types.
 */
using System;
using Survival.Activities;
using Survival.Models;
using UnityEngine;
using Zenject;

namespace Survival.Drawers
{
    public class HandsAnimator : MonoBehaviour
    {
        [SerializeField] private Animator _animator;
        
        private TypeTools _last;
        private Action _onSwitch;
        private string _lastUid;
        private int _current;
        
        public bool PlayIdle(TypeTools current, Action onSwitch, string uid)
        {
            _lastUid = uid;
            _last = current;

            _onSwitch = onSwitch;
            // An item state is played only from the empty state on layer 0; these names have no $,
            // so their braces are literal.
            if (_animator.GetCurrentAnimatorStateInfo(0).IsName("Test_Body_Empty_U") && current == TypeTools.Spray)
            {
                _animator.Play("Test_Body_Item_{g}_U", 0);
                return true;
            }

            if (_animator.GetCurrentAnimatorStateInfo(0).IsName("Test_Body_Empty_U") && current == TypeTools.Melee)
            {
                _animator.Play("Test_Body_Item_{m}_U", 0);
                return false;
            }

            return false;
        }
        
        
        public void ShowEmptyHandAttack()
        {
            // Inserts _current twice; at its default of 0 this gives Test_Hand_0_Attack_0_U.
            _animator.Play($"Test_Hand_{_current}_Attack_{_current}_U");
        }

        public void Switch()
        {
            // Runs the callback from the last PlayIdle, so PlayIdle must have run first.
            _onSwitch.Invoke();
        }

        public void PlayUse(TypeArmsAnimation current, float speed = 1f)
        {
            switch (current)
            {
                case TypeArmsAnimation.Item:
                    // The doubled braces print literal braces around one letter of the type name:
                    // Item gives {I}, ItemMelee {M}, ItemPunching {h}, and PickUp in the default
                    // branch gives {U}.
                    _animator.Play($"Test_Body_Item_{{{current.ToString()[0]}}}_C");
                    break;
                case TypeArmsAnimation.ItemMelee:
                    _animator.Play($"Test_Body_Item_{{{current.ToString()[4]}}}_C");
                    break;
                case TypeArmsAnimation.ItemPunching:
                    _animator.Play($"Test_Body_Item_{{{current.ToString()[8]}}}_C");
                    break;
                default:
                    _animator.Play($"Test_Body_Hand_{{{current.ToString()[4]}}}_C");
                    break;
            }
        }

        /// <summary>Plays the pick-up, waits the delay and then calls back.</summary>
        public System.Collections.IEnumerator ShowPickUpAction(Action onEnd, float delay)
        {
            PlayUse(TypeArmsAnimation.PickUp);
            yield return new WaitForSeconds(delay);
            onEnd?.Invoke();
        }
    }
}
