/*
 * Serializable drop rule for one DropType, with MinCommon and MaxCommon bounds and its item
 * entries.
 */
using System;
using System.Collections.Generic;
using Survival.Models;

namespace DropContainers.Models
{
    [Serializable]
    public class DropByType
    {
        public DropType Type;
        public int MinCommon;
        public int MaxCommon;
        public List<ItemEntry> Items;
    }
}
