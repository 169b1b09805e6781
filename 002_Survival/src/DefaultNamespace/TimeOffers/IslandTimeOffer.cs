namespace DefaultNamespace.TimeOffers
{
    /// <summary>
    /// A time offer of an island: opening its window completes that island's popup quest.
    /// </summary>
    public class IslandTimeOffer : TimeOffer
    {
        public string CloudsUid;
    }
}
