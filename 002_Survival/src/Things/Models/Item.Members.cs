namespace Things.Models
{
    public partial class Item
    {
        /// <summary>
        /// Text the item is found by in a container (AbstractContainer.Contains(string)).
        /// </summary>
        public string Description;

        /// <summary>
        /// Where the item may be put; a thing placed as "all" does not go into a stack container.
        /// </summary>
        public string Placement;

        public ThingType Type => Uid;

        internal Item Copy() => (Item)MemberwiseClone();

        /// <summary>
        /// The thing's name: its uid, which the "Thing." localization keys use.
        /// </summary>
        public string Name => _uid;

        /// <summary>
        /// The item's small icon (CraftedItems/Icon).
        /// </summary>
        public UnityEngine.Sprite SmallIcon => UnityEngine.Resources.Load<UnityEngine.Sprite>($"CraftedItems/{Icon}");

        public bool IsTwoHand => Use == Things.Enums.ThingUse.TwoHands;
    }
}
