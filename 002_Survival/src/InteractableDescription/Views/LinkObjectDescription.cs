/*
 * Partial description view holding a name, a linked description object, an icon and an injected
 * click signal; its Awake, Show, Calculate, Draw and Dispose bodies are empty.
 */
namespace InteractableDescription.Views
{
    public partial class LinkObjectDescription : InteractableDescription.Test.BaseObjectDescription
    {
        [Zenject.InjectAttribute] // 0x118
        private InteractableDescription.Signals.DescriptionClick _onClick;
        private string _name; // 0x120
        private BaseDescription _obj; // 0x128
        private string _icon; // 0x130
        public override InteractableDescription.Enums.ObjectDescriptionType Type { get; }
        public override string Name { get; }
        public override string Icon { get; }
        private void Awake() { }
        public void Show(string name, BaseDescription obj) { }
        protected override void Calculate() { }
        protected override void Draw() { }
        public override void Dispose() { }
    }
}
