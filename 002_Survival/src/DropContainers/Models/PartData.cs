using System;

namespace DropContainers.Models
{
    /// <summary>
    /// An item a drop container holds, and how many.
    /// </summary>
    [Serializable]
    public class PartData
    {
        public string Uid;
        public int Count;
    }
}
