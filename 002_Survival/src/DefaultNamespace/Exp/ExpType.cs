/*
 * Sources of experience; ExpValue.GetValue has no field for LevelUp and returns 0 for it.
 */
namespace DefaultNamespace.Exp
{
    public enum ExpType
    {
        Loot,
        Station,
        Quest,
        Bot,
        Enemy,
        LevelUp,
        Building
    }
}
