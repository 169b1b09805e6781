using System;
using System.Collections.Generic;
using Survival.SpecialOfferModul;
using UnityEngine;

namespace Survival.Data
{
    /// <summary>
    /// The game's mod tables by uid: the special offer's parts, the coins a product gives (its
    /// exchange) and the promo packs.
    /// </summary>
    [Serializable]
    public class Mods
    {
        public static Table<PromoPack> PromoPacks = new Table<PromoPack>();

        public Table<SpecialOfferPart> SpecialOfferParts = new Table<SpecialOfferPart>();
        public Table<Exchange> Exchange = new Table<Exchange>();
    }

    [Serializable]
    public class Table<T>
    {
        public Dictionary<string, T> Tuples = new Dictionary<string, T>();
    }

    /// <summary>
    /// The special offers' data: the mod tables and how many offers the player bought.
    /// </summary>
    public class SpecialOfferData : ScriptableObject
    {
        public Mods Mods = new Mods();
        public int Count;
    }

    /// <summary>
    /// One special offer: its product, the layout it is shown in, and whether it may be shown now.
    /// </summary>
    [Serializable]
    public class SpecialOfferPart
    {
        public string Iap;
        public int View;
        public bool HasBought;
        public bool IsAbleToBuy = true;
        public bool IsFitting = true;
        public TimeList TimeList = new TimeList();
    }

    /// <summary>
    /// The time an offer runs until (Unix seconds; 0 runs always).
    /// </summary>
    [Serializable]
    public class TimeList
    {
        public long End;

        public bool IsTimeOut() => End > 0 && DateTimeOffset.UtcNow.ToUnixTimeSeconds() > End;
    }

    /// <summary>
    /// The coins a product gives: Size, and SizeFlex more for each offer bought.
    /// </summary>
    [Serializable]
    public class Exchange
    {
        public int Size;
        public float SizeFlex;
    }
}
