using System;
using Il2CppDummyDll;
namespace DefaultNamespace
{
    /// <summary>
    /// Carries a required level and a callback that is held as a delegate, which is not serialized
    /// data.
    /// </summary>
    public class ExpBuyOpenData
    {
        public int NeedLevel;
        public Action OnSuccesfulBuy;
    }
}
