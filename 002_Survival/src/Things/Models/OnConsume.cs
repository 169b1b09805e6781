using System;

namespace Things.Models
{
    [Serializable]
    public class OnConsume
    {
        /// <summary>
        /// Health, Thirst and Hunger are signed ints, so one item can raise one meter and lower
        /// another.
        /// </summary>
        public bool Remove;
        public int Health;
        public int Thirst;
        public int Hunger;

        /// <summary>
        /// What the item adds to a status by its event type ("hp", "water", "food").
        /// </summary>
        public int this[string type] => type == "hp" ? Health : type == "water" ? Thirst : type == "food" ? Hunger : 0;
    }
}
