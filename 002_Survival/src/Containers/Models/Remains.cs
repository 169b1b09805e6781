namespace Containers.Models
{
    /// <summary>
    /// What is left: of a cell, the room for more of its thing; of an unlocked cell, its uses.
    /// </summary>
    public class Remains
    {
        public int Count;
        public int Total;
    }
}
