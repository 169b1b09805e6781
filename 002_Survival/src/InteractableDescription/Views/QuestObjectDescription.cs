/*
 * Pressable description view with a name, an icon and an injected click signal, laid out like the
 * item view; its SetName, OnPointerDown, Calculate and Draw bodies are empty, so pressing it fires
 * nothing.
 */
namespace InteractableDescription.Views
{
    public class QuestObjectDescription : InteractableDescription.Test.BaseObjectDescription, UnityEngine.EventSystems.IPointerDownHandler
    {
        [Zenject.InjectAttribute] // 0x118
        private InteractableDescription.Signals.DescriptionClick _onClick;
        private string _name; // 0x120
        private string _icon; // 0x128
        public override InteractableDescription.Enums.ObjectDescriptionType Type { get; }
        public override string Name { get; }
        public override string Icon { get; }
        public void SetName(string name) { }
        public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData) { }
        protected override void Calculate() { }
        protected override void Draw() { }
    }
}
