namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// How far the player got towards the finished window (a starter pack bought early skips to 2).
    /// </summary>
    public static class StepToFinishedWindow
    {
        public static int StepFinished;
    }
}
