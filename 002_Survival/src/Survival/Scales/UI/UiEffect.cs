/*
 * Shows one effect: a uid, an icon sprite and a slider fill. Initialize and Change set the fill
 * right away, load the sprite asynchronously, and fire the "On" animator trigger once the sprite
 * has loaded. Off fires the "Off" trigger.
 */
using DefaultNamespace;
using Survival.Views.HintStatus;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Scales.UI
{
    public class UiEffect : MonoBehaviour
    {
        [SerializeField] private HintStatusComponent _hintStatusComponent ;
        [SerializeField] private string _uid;
        [SerializeField] private Image _icon;
        [SerializeField] private Slider _slider;
        [SerializeField] private Animator _animator;

        public string Uid { get; private set; }

        /// <summary>
        /// Fill is clamped to 0–1, so a value such as 99.5 shows a full slider and a negative value
        /// shows an empty one.
        /// </summary>
        private void SetFill(float fill) => _slider.value = Mathf.Clamp01(fill);

        public void Initialize(string uid, string icon, float fill)
        {
            Uid = uid;
            // Only Initialize updates the serialized _uid. Change updates only the Uid property.
            _uid = uid;
           
            SpriteType spriteType = new SpriteType(SpriteType.Effect, icon, SpriteType.PNG);

            SetFill(fill);
            _icon.LoadSpriteAsync(spriteType, (_) => On());
        }

        public void Change(string uid, string icon, float fill)
        {
            Uid = uid;

            SpriteType spriteType = new SpriteType(SpriteType.Effect, icon, SpriteType.PNG);
            SetFill(fill);
            _icon.LoadSpriteAsync(spriteType, (_) => On());
        }

        public void Off() => _animator.SetTrigger("Off");

        private void On() =>_animator.SetTrigger("On");

        public void EnableInteractable(bool enable)
        {
            // Does nothing when this object has no Button component.
            if (TryGetComponent(out Button button))
                button.interactable = enable;
        }

        public Image Icon => _icon;
    }
}
