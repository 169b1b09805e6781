namespace Survival.Weapon.Models
{
    /// <summary>
    /// What a weapon is used as: its damage wears with durability for swords and axes.
    /// </summary>
    public enum ToolType
    {
        None,
        Sword,
        Axe,
        Throwable
    }
}
