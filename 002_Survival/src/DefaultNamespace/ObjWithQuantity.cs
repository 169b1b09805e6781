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
    }
}
