namespace Survival
{
    /// <summary>
    /// An offer made to the player: its id and its number in the order the offers came.
    /// </summary>
    public class Offer
    {
        public readonly string Id;
        public readonly int Number;

        public Offer(string id, int number)
        {
            Id = id;
            Number = number;
        }
    }
}
