/*
 * Serializable pairing of an integer time with one item to add.
 */
using System;
using Survival.Controllers;

namespace DefaultNamespace
{
    [Serializable]
    public class TimeItemForAdd
    {
        public int Time;
        public ItemForAdd Item;
    }
}
