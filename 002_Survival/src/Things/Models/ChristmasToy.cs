using System;

namespace Things.Models
{
    /// <summary>
    /// A toy or gift on the Christmas tree: its kind ("toy" or a gift) and its id.
    /// </summary>
    [Serializable]
    public class ChristmasToy
    {
        public string type;
        public string id;
    }
}
