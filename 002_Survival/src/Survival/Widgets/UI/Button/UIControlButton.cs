using InteractableInterface.StandartView;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets.UI.Button
{
    public class UIControlButton : UIActionButton, UnityEngine.EventSystems.IPointerDownHandler
    {
        [SerializeField]
        private Image _image;
        [SerializeField]
        private Image _border;
        [SerializeField] private Animator _animator;
        [SerializeField]
        private Image _durabilityImage;
        [SerializeField]
        private Gradient _damageColor;

        private readonly Color _activeColor = new Color(1f, 1f, 1f, 1f);
        private readonly Color _nonActiveColor = new Color(1f, 1f, 1f, 0.6f);
        private readonly Color _useColor = Color.green;
        private readonly Color _standardColor = Color.gray;

        /// <summary>
        /// A missing sprite falls back to the BonusAmmo_Icon texture sprite; the border turns green
        /// when in use and gray otherwise.
        /// </summary>
        public void SetSprite(Sprite sprite, bool use)
        {
            _image.sprite = sprite ? sprite : UnityEngine.Resources.Load<Sprite>("Components/Textures/BonusAmmo_Icon");
            _border.color = use ? _useColor : _standardColor;
        }

        /// <summary>
        /// True plays the Damage state; false plays Stop and clears the Blink flag.
        /// </summary>
        public void Blink(bool cond)
        {
            if (cond)
            {
                _animator.GetCurrentAnimatorStateInfo(0);
                _animator.Play("Damage");
                return;
            }
            
            _animator.Play("Stop");
            _animator.SetBool("Blink", cond);
        }

        /// <summary>
        /// The main button is drawn 1.2 times larger; otherwise it keeps its normal scale.
        /// </summary>
        public void SetButtonMain(bool cond)
        {
            if (cond)
            {
                transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                return;
            }
            
            transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Durability is sampled on the gradient, so values from 0 to 1 span its full colour range.
        /// </summary>
        public void SetDurability(float durability)
        {
            _durabilityImage.color = _damageColor.Evaluate(durability);
        }

        /// <summary>
        /// Shows the thing's icon (from CraftedItems) and its durability.
        /// </summary>
        public void Set(string icon, float durability)
        {
            SetSprite(UnityEngine.Resources.Load<Sprite>($"CraftedItems/{icon}"), false);
            SetDurability(durability);
        }

        /// <summary>
        /// The slot the button presses, and its pointer's press and release as the HUD hears them.
        /// </summary>
        public int Input { get; set; }
        public event System.Action<UnityEngine.EventSystems.PointerEventData> TriggerPointerDown = _ => { };
        public event System.Action<UnityEngine.EventSystems.PointerEventData> TriggerPointerUp = _ => { };

        /// <summary>
        /// The pointer going down and up on the button tells the HUD (before the base binds an interactable).
        /// </summary>
        public new void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            TriggerPointerDown(eventData);
            base.OnPointerDown(eventData);
        }

        public override void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
            TriggerPointerUp(eventData);
        }

        /// <summary>
        /// A press from code (the HUD's PressButton signal): the pointer goes down on the button and up again.
        /// </summary>
        public void Press()
        {
            var data = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            OnPointerDown(data);
            OnPointerUp(data);
        }

        /// <summary>
        /// The special item the button uses (null for none), shown with its icon.
        /// </summary>
        public string Key { get; private set; }

        public void SetupButton(string key, Sprite icon)
        {
            Key = key;
            SetSprite(icon, false);
        }

        public void Clear() => Key = null;

        public void HideView() => gameObject.SetActive(false);

        public void ShowView() => gameObject.SetActive(true);
    }
}
