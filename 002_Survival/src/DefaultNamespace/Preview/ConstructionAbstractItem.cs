namespace DefaultNamespace.Preview
{
    /// <summary>
    /// A building's item: the belt doesn't hand it to the player.
    /// </summary>
    public class ConstructionAbstractItem : Things.Models.Item
    {
    }
}
