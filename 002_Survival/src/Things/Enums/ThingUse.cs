/*
 * Tags how a thing is used or held, as Resource.Types stores one per resource, and which hand
 * slots can hold it.
 */
namespace Things.Enums
{
    public enum ThingUse
    {
        /// <summary>
        /// None is zero, so an unset field reads as no use.
        /// </summary>
        None,
        Hammer,
        MetalHammer,
        Spear,
        Axe,
        Hook,
        MetalHook,
        FishingRod,
        PickAxe,
        Consume,
        NonThing,
        Weapon,
        LongrangeWeapon,
        Bow,
        Pistol,
        Bait,
        Resource,
        Ammo,
        Consumable,
        TwoHands,
        Free,
        Long,
        EmptyHandWeapon
        ,
        // The hand slots a thing is held in, as the HUD's activities place it.
        OnlyLeftHand, LeftHandOrRightHand, LeftHandOrRightHandOrEquipment, LeftHandOrTwoHands, OnlyRightHand,
        RightHandOrLeftHandWithShield, RightHandOrLeftHand, RightHandOrLeftHandOrEquipment, OnlyHead, OnlyBody,
        /// <summary>
        /// Values are numbered by position, so inserting before Build shifts every later serialized
        /// value.
        /// </summary>
        Build
    }
}
