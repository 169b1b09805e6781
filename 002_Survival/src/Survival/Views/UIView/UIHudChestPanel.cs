using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
    /// <summary>
    /// The HUD's dublon chest: it appears as dublons come, with the amount flying up.
    /// </summary>
    public class UIHudChestPanel : MonoBehaviour
    {
        [SerializeField] private Animator _animator;
        [SerializeField] private Button _button;
        [SerializeField] private Text _flying;

        public bool Interactable
        {
            get => _button.interactable;
            set => _button.interactable = value;
        }

        public void Play() => _animator.Play("Appear");

        public void ShowFlying(string text) => _flying.text = text;
    }
}
