namespace InteractableInterface.Controllers
{
    /// <summary>
    /// The kinds of interactables the interface keeps (InteractableManager.GetInteractable).
    /// </summary>
    public enum InteractableType
    {
        ItemDescription,
        MarkSimple,
        Tap
    }
}
