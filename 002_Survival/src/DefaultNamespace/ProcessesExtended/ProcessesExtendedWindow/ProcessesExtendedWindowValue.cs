/*
 * Data for the extended processes window: the item, whether it is priced in dublons, and the buy
 * and unblock callbacks.
 */
using System;
using Things.Models;

namespace DefaultNamespace.ProcessesExtended.ProcessesExtendedWindow
{
    [Serializable]
    public class ProcessesExtendedWindowValue
    {
        public bool IsForDublons;
        public Item Item;
        public Action OnBuy;
        public Action OnUnblock;
    }
}
