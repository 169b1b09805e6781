namespace Survival.Weapon.Models
{
    /// <summary>
    /// The astro gun's model, whose cell icon keeps the inset layout.
    /// </summary>
    public class AstroGun : WeaponModel
    {
    }
}
