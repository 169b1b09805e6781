namespace InteractableDescription.Views.Helpers
{
    public class EffectInfoView : UnityEngine.MonoBehaviour
    {
        [UnityEngine.SerializeField] // 0x18
        private UnityEngine.UI.Text _descrText;
        [UnityEngine.SerializeField] // 0x20
        private UnityEngine.UI.Text _valueText;
        [UnityEngine.SerializeField] // 0x28
        private UnityEngine.UI.Image _icon;
        private UnityEngine.RectTransform _rect; // 0x30
        /// <summary>
        /// Fills the description, value and icon of one effect row.
        /// </summary>
        public void Set(string descr, string value, string image)
        {
            _descrText.text = descr;
            Set(value, image);
        }
        /// <summary>
        /// Overload for rows that have no description text.
        /// </summary>
        public void Set(string value, string image)
        {
            _valueText.text = value;
            _icon.sprite = UnityEngine.Resources.Load<UnityEngine.Sprite>(image);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// How tall the row stands in the list.
        /// </summary>
        public float GetEffectIndicatorHeight() => (_rect ??= (UnityEngine.RectTransform)transform).rect.height;

        public void SetActive(bool active) => gameObject.SetActive(active);

        public void Hide() => gameObject.SetActive(false);

        /// <summary>
        /// A row for an effect: its text, and the effect's value and icon.
        /// </summary>
        public void SetEffect(Survival.Scales.DataBase.IBuffable effect, string text)
        {
            _descrText.text = text;
            if (effect is Survival.Scales.DataBase.WindowView view)
                Set(view.Value, view.Icon);
        }

        /// <summary>
        /// A row of a window view: its text, value and icon.
        /// </summary>
        public void Set(Survival.Scales.DataBase.WindowView view) => SetEffect(view, view.DescriptionText);

        /// <summary>
        /// The description the row's effect is told in; a row of a window view at its place in the list.
        /// </summary>
        public DescriptionService Description { get; set; }
        public void Set(Survival.Scales.DataBase.WindowView view, int index) => Set(view);
    }
}
