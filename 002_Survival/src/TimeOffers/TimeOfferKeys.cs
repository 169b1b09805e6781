namespace TimeOffers
{
    public static class TimeOfferKeys
    {
        public const string SpinKey = "Spin";
    }

    public static class SpinSlotsWindowsFactory
    {
        public const string SpinKey = "Spin";
    }

    public static class ApplicationConsts
    {
        public const string TIMER_OFFER = "TIMER_OFFER";
    }

    public static class TextTool
    {
        /// <summary>
        /// Milliseconds as "hh:mm:ss", e.g. 3723000 gives "01:02:03".
        /// </summary>
        public static string ConvertToTimerMinQuelity(int milliseconds)
        {
            var seconds = milliseconds / 1000;
            return $"{seconds / 3600:00}:{seconds / 60 % 60:00}:{seconds % 60:00}";
        }
    }
}
