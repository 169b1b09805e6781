namespace DefaultNamespace
{
    /// <summary>
    /// The player's attributes: luck (50 is the plain luck, which finds the plain drop).
    /// </summary>
    public static class StatAttributes
    {
        public static int Luck = 50;
    }
}
