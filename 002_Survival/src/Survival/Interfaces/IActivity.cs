using System.Runtime.InteropServices;
using Containers.Models;
using Things.Models;
using Things.Enums;

namespace Survival.Interfaces
{
    /// <summary>
    /// An action the player can perform, keyed by its ThingUse type.
    /// </summary>
    public interface IActivity
    {
        ThingUse Type { get; }

        /// <summary>
        /// The cell is optional, so Act may be called without a cell.
        /// </summary>
        void Act([Optional] Cell cell);

        bool IsUse();

        void Disable();

        /// <summary>
        /// The activity in a slot of the HUD: whether it takes the item, its icon, whether it is busy, its use,
        /// its durability and the arms it draws.
        /// </summary>
        bool CanUse(Item item) => true;
        string Icon => null;
        bool IsUsing => IsUse();
        void Use() => Act();
        bool IsEmpty => false;
        float Durability => this is IActivityWithDurability durability ? durability.GetDurability() : 0f;
        bool IsUsingForArm => false;
        bool On { get => false; set { } }
        void Draw() { }
        void DrawWithReplace() => Draw();
    }

    /// <summary>
    /// An activity not bound to a thing; it has an icon and a priority, and IsMyTool decides
    /// whether an item serves as its tool.
    /// </summary>
    public interface IActivityNonThing : IActivity
    {
        string Icon { get; }
        int Priority { get; }

        bool Check();

        void Step();

        bool IsMyTool(Item item);

        /// <summary>
        /// The slot a non-thing activity takes (the body's), whether its item can be used now, and what
        /// pauses or replaces it.
        /// </summary>
        int GetIndex => 3;
        (bool CanUse, IActivityNonThing Activity) Item => (Check(), this);
        bool CheckIfUsingThis(Item item) => false;
        float PressUpTime => 0f;
        bool CanToReplace => false;
        void ResetDamageTime() { }
        bool ReasonToPause => false;
    }

    /// <summary>
    /// An activity that needs a particular item type, checked through CheckItem.
    /// </summary>
    public interface IActivityWithCheckItem
    {
        ThingUse ItemForPick { get; }
        bool CheckItem();
    }

    public interface IActivityWithDurability
    {
        float GetDurability();
    }

    /// <summary>
    /// IsHand tells whether the activity is used with a bare hand.
    /// </summary>
    public interface IUseActivity
    {
        bool IsHand();
        void Use();
    }
}
