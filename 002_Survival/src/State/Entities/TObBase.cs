using System;

namespace State.Entities
{
    /// <summary>
    /// The base of a saved state object: the guid of the storage it is kept under.
    /// </summary>
    [Serializable]
    public class TObBase
    {
        public string Guid;

        public TObBase(string guid)
        {
            Guid = guid;
        }
    }
}
