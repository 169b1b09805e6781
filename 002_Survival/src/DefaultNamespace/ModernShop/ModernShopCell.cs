using System;
using DefaultNamespace.ModernShop;

namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// A single shop slot: its cell layout, the item uid, the row it sits in, and its ribbon.
    /// </summary>
    [Serializable]
    public class ModernShopCell
    {
        public TypeModernShopCell Type;
        public string Uid;
        public int Line;
        public TypeRibbon Ribbon;

        /// <summary>
        /// The cell's object on the shop; an offer's cell takes its ribbon and its goods.
        /// </summary>
        [NonSerialized] public UnityEngine.GameObject Root;

        public void Initialize(DayTimerModel timer, TypeRibbon ribbon, int adsPerDay, string rubric, Action<string> onClick, string uid)
        {
            Ribbon = ribbon;
            Uid = uid;
        }
    }
}
