namespace Statistics
{
    /// <summary>
    /// Statistics the HUD follows: the dublons gained, and how far the look-at figure is filled.
    /// </summary>
    public enum ParameterType
    {
        DublonType,
        LookAtFigure
    }

    public static class ParameterTypeExtensions
    {
        public static string GetStatName(this ParameterType type) => type == ParameterType.DublonType ? "dublon" : "look_at_figure";

        /// <summary>
        /// The statistic's value as kept on the device.
        /// </summary>
        public static float GetStat(this ParameterType type) => UnityEngine.PlayerPrefs.GetFloat(type.GetStatName());
    }
}
