/*
 * Hunger, thirst and health bars, as StatusSignals' Refresh and Tint events key them.
 */
namespace Survival.Widgets.Enums
{
    public enum RestoringType
    {
        Hunger,
        Thirst,
        Health,
    }
}
