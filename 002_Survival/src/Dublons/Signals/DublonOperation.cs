namespace Dublons.Signals
{
    /// <summary>A change of the player's dublons by Amount.</summary>
    public class DublonOperation
    {
        public readonly int Amount;

        public DublonOperation(int amount)
        {
            Amount = amount;
        }
    }
}
