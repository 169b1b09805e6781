/*
 * Garden bed objects still to create, how many to create per tick, and a callback for completion.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
namespace DefaultNamespace
{
    public class GardenbedBlockQueue
    {
        public Queue<GardenbedTickCreateValue> Queue;
        public int QuantityCreatePerTick;
        public Action OnComplete;
    }
}
