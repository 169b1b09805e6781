/*
 * Describes one kind of thing: its type, class, use, group, icons, stacking, durability, cost,
 * repair ingredients and the consume and build behaviour. Uid reads and writes the serialized _uid
 * field, and Is and ToString both go through Uid.
 */
using System;
using Things.Enums;
using UnityEngine;

namespace Things.Models
{
    [Serializable]
    public partial class Item : ISerializationCallbackReceiver
    {
        public static ThingType None;

        public ThingType Uid { get => _uid; set => _uid = value; }

        /// <summary>
        /// Serialized string form of Uid.
        /// </summary>
        [SerializeField] private string _uid;

        public ThingClass Kind;
        public ThingUse Use;
        public ThingGroup Group;
        public string Icon;
        public string BackgroundIcon;
        public bool IsDesctructable;
        public bool Single;
        public int StackSize;
        public int Durability;
        public OnConsume OnConsume;
        public OnBuild OnBuild;
        public int Cost;
        public bool IsSpecial;
        public Ingredient[] IngredientsForRepair;
        public string AfterUseItem;

        public void Inject(Items db)
        {
		
        }

        /// <summary>
        /// An item stacks only when more than one fits a slot, so a StackSize of 0 or 1 makes it
        /// non-stackable and 2 or more makes it stackable.
        /// </summary>
        public bool Stackable => StackSize > 1;

        public bool Is(ThingType thingType)
        {
            return Uid == thingType;
        }

        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
        }

        public override string ToString()
        {
            return Uid.ToString();
        }
    }
}
