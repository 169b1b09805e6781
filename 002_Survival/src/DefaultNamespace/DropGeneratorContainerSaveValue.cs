/*
 * Serializable save state of one drop container: its ids, the items it holds, its house and
 * whether it was opened; SessionUnique is not saved.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using Survival.Controllers;
namespace DefaultNamespace
{
    [Serializable]
    public class DropGeneratorContainerSaveValue
    {
        public string Unique;
        public string Uid;
        [NonSerialized]
        public int SessionUnique;
        public List<ItemForAdd> Items;
        public string HouseUnique;
        public bool IsAlreadyOpen;
    }
}
