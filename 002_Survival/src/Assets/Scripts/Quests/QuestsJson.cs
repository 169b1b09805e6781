/*
 * Copies a quest entry and each of its conditions into [Serializable] structs with short field
 * names, and QuestsJson holds an array of them, so a quest list can be stored as one serializable
 * object. Each struct is built only from its constructor's source entry.
 */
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
        public string U;
        public ItemEntry[] I;
        public QuestState S;
        public QuestType[] Qt;
        public string[] InIt;
        public bool Is;
        public string Ic;
        public string ES;
        
        /// <summary>
        /// Takes a snapshot of the entry. Conditions, quest types and inter objects are copied into
        /// new arrays by ToArray, so later edits to the entry's collections leave this struct
        /// unchanged.
        /// </summary>
        public JsonQuestEntry(QuestEntry entry)
        {
            U = entry.Uid;
            I = entry.Conditions.Select(x => new ItemEntry(x)).ToArray();
            S = entry.State;
            Qt = entry.QuestTypes.ToArray();
            InIt = entry.InterObjects.ToArray();
            Is = entry.IsShowed;
            Ic = entry.Icon;
            ES = entry.EventStart;
        }
    }

    [Serializable]
    public struct ItemEntry
    {
        public string K, I;
        public double V;
        public bool A;
        public ItemEntry(ConditionEntry entry)
        {
            K = entry.Key;
            I = entry.Icon;
            V = entry.Value;
            A = entry.IsAnalized;
        }
    }
}
