/*
 * Tool kinds by number: Idle -1, Hook to Hammer 0-5, Pistol 7, Rifle 8, Pickaxe 9, Spray to Bonus
 * 10-13.
 */
namespace Survival.Models
{
    [System.Serializable]
    public enum TypeTools 
    {
        Idle = -1,
        Hook,
        Axe,
        Spear,
        Rode,
        Bow,
        Hammer,
        Pickaxe = 9,
        Pistol = 7,
        Rifle,
        Spray = 10,
        Melee,
        Punching,
        Bonus
    }
}
