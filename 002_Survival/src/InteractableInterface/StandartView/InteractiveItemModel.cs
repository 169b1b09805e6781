namespace InteractableInterface.StandartView
{
    /// <summary>
    /// How an inventory cell's interface component is shown: raised parent, text above, shadow, selected.
    /// </summary>
    public class InteractiveItemModel
    {
        public bool ParentUp;
        public bool IsTextUp;
        public bool WithShadow;
        public bool IsSelected;
    }

    public enum ComponentRenderType
    {
        Ordinary,
        Activatable
    }
}
