namespace Acme.Market
{
    /// <summary>
    /// Whether goods run out (Limited) or can be had again and again (Unlimited).
    /// </summary>
    public enum Availability
    {
        Limited,
        Unlimited
    }
}
