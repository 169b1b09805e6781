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
        /// Milliseconds as a countdown shows them, "hh:mm:ss": 3723000 gives "01:02:03", a time past "00:00:00".
        /// </summary>
        public static string ConvertToTimerMinQuelity(int milliseconds) => Acme.Utils.TimeExtensions.Time(milliseconds / 1000);
    }
}
