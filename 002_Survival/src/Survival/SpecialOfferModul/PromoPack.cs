using System;
using Survival.Data;

namespace Survival.SpecialOfferModul
{
    /// <summary>
    /// A promo pack; Init is handed the table of them (nothing here reads it).
    /// </summary>
    [Serializable]
    public class PromoPack
    {
        public static void Init(Table<PromoPack> packs)
        {
        }
    }
}
