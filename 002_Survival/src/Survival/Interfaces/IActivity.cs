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
