/*
 * A serializable record of one quest's settings, which Unity's serializer fills field by field:
 * what the quest grants, what it needs, which objects it involves, when and how it starts, and how
 * it is shown. It holds no state of its own beyond these fields.
 */
using System;
using System.Collections.Generic;

namespace Quests
{
    [Serializable]
    public class Quest
    {
        public int LastStepNumber()
        {
            int number;
            number = default(int);
            return number;
        }

        public string Uid;

        public string QuestIcon;

        public int Exp;

        public bool Message;

        public bool Quiet;

        public List<QuestType> QuestTypes;

        /// <summary>
        /// Rewards and ItemsStarts both hold Things.Models.Ingredient entries, so items given and
        /// items handed out at the start share one form.
        /// </summary>
        public List<Things.Models.Ingredient> Rewards;

        public List<QuestConditionEntry> Conditions;

        public List<SelectSteps> InteractableSelect;

        public List<string> InteractionObjects;

        public int TutorialDelay;

        public string EventStart;

        public List<Things.Models.Ingredient> ItemsStarts;

        [Serializable]
        public enum Type
        {
            Other,
            Island,
            Build,
            BuildInStation,
            Anchor,
            Last,
            Superbox,
            Main
        }

        /// <summary>
        /// The value of the start event's statistic the quest starts at (for a level's event).
        /// </summary>
        public string EventValue;
    }
}
