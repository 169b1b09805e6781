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
        /// The cell's object on the shop, and what it shows: an offer's timer, its ribbon, the ads a day, its
        /// rubric, what a click runs and its goods.
        /// </summary>
        [NonSerialized] public UnityEngine.GameObject Root;
        [NonSerialized] public DayTimerModel Timer;
        [NonSerialized] public int AdsPerDay;
        [NonSerialized] public string Rubric;
        [NonSerialized] public Action<string> OnClick;

        public void Initialize(DayTimerModel timer, TypeRibbon ribbon, int adsPerDay, string rubric, Action<string> onClick, string uid)
        {
            Timer = timer;
            Ribbon = ribbon;
            AdsPerDay = adsPerDay;
            Rubric = rubric;
            OnClick = onClick;
            Uid = uid;
        }
    }
}
