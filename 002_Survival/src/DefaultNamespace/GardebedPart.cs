using System;
using System.Collections.Generic;
using Il2CppDummyDll;
namespace DefaultNamespace
{
    /// <summary>
    /// Serializable part of a garden bed with an index and its objects with quantities.
    /// </summary>
    [Serializable]
    public class GardebedPart
    {
        public int Index;
        public List<ObjWithQuantity> Objects;

        /// <summary>
        /// Objects created per frame while the part is laid out.
        /// </summary>
        public int PerTick;

        /// <summary>
        /// The first object, each object chained to the next and the last back to the first.
        /// </summary>
        public ObjWithQuantity Value
        {
            get
            {
                for (var i = 0; i < Objects.Count; i++)
                    Objects[i].NextObj = Objects[(i + 1) % Objects.Count];
                return Objects[0];
            }
        }
    }
}
