using UnityEngine;

namespace InteractableDescription.Views
{
    /// <summary>
    /// The description cards' settings: the size of a card's small icon.
    /// </summary>
    public static class CommonConfig
    {
        public static readonly Vector2 SMALL_IMAGE_CONFIG = new Vector2(64f, 64f);
    }

    /// <summary>
    /// Characters a card's text is put together with.
    /// </summary>
    public static class SymbolIdentifiers
    {
        public const string ENTER = "\n";
    }
}
