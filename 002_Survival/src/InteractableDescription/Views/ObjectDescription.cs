/*
 * Item-type description view whose name comes from the inspector or SetName. When pressed, it
 * fires the injected DescriptionClick signal with itself, so listeners learn which description was
 * clicked.
 */
namespace InteractableDescription.Views
{
    public class ObjectDescription : InteractableDescription.Test.BaseObjectDescription, UnityEngine.EventSystems.IPointerDownHandler
    {
        [UnityEngine.SerializeField] // 0x118
        private string _name;
        [Zenject.InjectAttribute] // 0x120
        private InteractableDescription.Signals.DescriptionClick _onClick;
        private string _icon; // 0x128
        public override InteractableDescription.Enums.ObjectDescriptionType Type => InteractableDescription.Enums.ObjectDescriptionType.Item;
        public override string Name => _name;
        public override string Icon => _icon;
        public void SetName(string name) { _name = name; }
        /// <summary>
        /// Reacts on pointer down, not on release.
        /// </summary>
        public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData) { _onClick.Fire(this); }
        protected override void Calculate() { }
        protected override void Draw() { }
    }
}
