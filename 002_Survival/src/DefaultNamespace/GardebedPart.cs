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
    }
}
