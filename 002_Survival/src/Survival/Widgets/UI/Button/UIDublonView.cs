/*
 * Shows the player's dublon count next to a shop button. Listen and Unlisten pass the shop
 * callback on to that button. The Animator's "Show" bool drives visibility, and its "State"
 * integer tells whether the player has enough dublons.
 */
using System;
using Other;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Widgets.UI.Button
{
    public class UIDublonView : MonoBehaviour
    {
        [SerializeField]
        private Animator _animator;
        [SerializeField]
        private UISimpleButton _shop;
        [SerializeField]
        private Text _dublonCount;

        public void Listen(Action onShop)
        {
            _shop.Listen(onShop);
        }

        public void Unlisten()
        {
            _shop.Unlisten();
        }

        /// <summary>
        /// Show and Hide set the same "Show" bool, so the last call wins.
        /// </summary>
        public void Show() => _animator.SetBool("Show", true);

        public void Hide() => _animator.SetBool("Show", false);

        public void SetDublon(int count)
        {
            _dublonCount.text = count.ToString();
        }

        /// <summary>
        /// Whether the player has the dublons asked: the animator shows it.
        /// </summary>
        public void SetState(DublonState state) => _animator.SetInteger(Animator.StringToHash("State"), (int)state);
    }

    /// <summary>
    /// Can is written to "State" as 0 and No as 1, so reordering these changes what the animator
    /// receives.
    /// </summary>
    public enum DublonState
    {
        Can,
        No
    }
}
