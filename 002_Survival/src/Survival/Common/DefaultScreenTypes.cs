namespace Survival.Common
{
    /// <summary>
    /// The names of the HUD screens; the panels use them, lowered, as their uids.
    /// </summary>
    public static class DefaultScreenTypes
    {
        public const string Hud = "Hud";

        public const string HudDamage = "HudDamage";
    }
}
