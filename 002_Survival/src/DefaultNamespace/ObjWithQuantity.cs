using System;
using Il2CppDummyDll;
namespace DefaultNamespace
{
    /// <summary>
    /// Serializable pairing of an identifier with an integer quantity.
    /// </summary>
    [Serializable]
    public class ObjWithQuantity
    {
        public string Uid;
        public int Quantity;

        /// <summary>
        /// The object laid out after this one (set from the part's list, not saved).
        /// </summary>
        [NonSerialized]
        public ObjWithQuantity NextObj;
    }
}
