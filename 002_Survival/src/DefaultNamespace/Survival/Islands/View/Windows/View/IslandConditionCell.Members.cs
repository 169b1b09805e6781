using Acme.Extensions;

namespace DefaultNamespace.Survival.Islands.View.Windows.View
{
    public partial class IslandConditionCell
    {
        /// <summary>
        /// Fills the cell: the icon loaded by its sprite name, the condition's text and the amount it needs.
        /// </summary>
        public void Construct(string sprite, string description, int amount)
        {
            Image.sprite = ObjectExtensions.LoadSprite(sprite);
            Description.text = description;
            Amount.text = amount.ToString();
        }
    }
}
