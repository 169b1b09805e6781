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

        /// <summary>
        /// The experience to buy, where the window was opened from, and what to run once it is added (with the
        /// amount and the purchase's place).
        /// </summary>
        public int NeedExp;
        public string PlaceName;
        public Action<int, string> OnExpAdded;
    }
}
