namespace UI
{
    /// <summary>
    /// The kinds of money the player holds: Donat is the premium currency, the dublons.
    /// </summary>
    public enum MoneyType
    {
        Donat
    }
}
