using System;
using System.Linq;
using Quests;
using Quests.Enums;
using UnityEngine;

namespace Assets.Scripts.Quests
{
    [Serializable]
    public class QuestsJson
    {
        public JsonQuestEntry[] Quests;
    }

    [Serializable]
    public struct JsonQuestEntry
    {
        /// <summary>
        /// The short field names are the JSON keys, so renaming any of them breaks existing saved
        /// data.
        /// </summary>
        public string U;
        public ItemEntry[] I;
        public QuestState S;
        public QuestType[] Qt;
        public string[] InIt;
        public bool Is;
        public string Ic;
        public string ES;
        
        public JsonQuestEntry(QuestEntry entry)
        {
            U = entry.UiQuestName;
            I = entry.Items.Select(x => new ItemEntry(x)).ToArray();
            S = entry.State;
            Qt = entry.QuestTypes;
            InIt = entry.InnerItems;
            Is = entry.IsStory;
            // Only the asset names of the icon and items are kept, so Icon and each Item must be
            // non-null when this runs.
            Ic = entry.Icon.name;
            ES = entry.EventStart;
        }
    }

    [Serializable]
    public struct ItemEntry
    {
        /// <summary>
        /// Field names K, I, V and A are serialized keys; keep them stable.
        /// </summary>
        public string K, I;
        public double V;
        public bool A;
        public ItemEntry(ConditionEntry entry)
        {
            K = entry.Key;
            I = entry.Item.name;
            V = entry.Value;
            A = entry.Animate;
        }
    }
}
