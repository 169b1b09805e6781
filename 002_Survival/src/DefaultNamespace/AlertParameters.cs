namespace DefaultNamespace
{
    /// <summary>
    /// How an alert shows: its colour. None is a permanent hint that leaves the second line for other alerts.
    /// </summary>
    public static class AlertParameters
    {
        public enum Color
        {
            None,
            Red,
            Green,
            Orange
        }
    }
}
