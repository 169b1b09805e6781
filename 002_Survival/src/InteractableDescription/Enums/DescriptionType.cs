/*
 * Eleven interactable description kinds, from None through HintWindow.
 */
namespace InteractableDescription.Enums
{
    public enum DescriptionType
    {
        None,
        Simple,
        Quest,
        Link,
        Item,
        Food,
        ItemFind,
        Cloth,
        Popup,
        DescriptionWindow,
        HintWindow
    }
}
