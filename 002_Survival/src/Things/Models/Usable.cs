namespace Things.Models
{
    /// <summary>
    /// A thing the player uses from a cell: worn (equipment) or consumed.
    /// </summary>
    public class Usable : Item
    {
        public enum EType
        {
            Equipment,
            Consummable
        }

        public EType Type;
    }

    /// <summary>
    /// A thing that holds others (as many as its size).
    /// </summary>
    public class Folder : Item
    {
        public int Size;
    }
}
