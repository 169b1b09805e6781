using InteractableInterface.StandartView;

namespace InteractableInterface.Helpers
{
    /// <summary>
    /// Gives an item's interaction model the flags the interface's components show it with.
    /// </summary>
    public class InteractableCasterToInterface
    {
        public InteractiveItemModel Cast(bool parentUp, bool isTextUp, bool withShadow, bool isSelected, InteractiveItemModel model)
        {
            model.ParentUp = parentUp;
            model.IsTextUp = isTextUp;
            model.WithShadow = withShadow;
            model.IsSelected = isSelected;
            return model;
        }
    }
}
