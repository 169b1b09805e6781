namespace Advertising.Enums
{
    /// <summary>
    /// The places an advert is shown from (its name is the place the advertising is told).
    /// </summary>
    public enum AdMobID
    {
        BoxVideo
    }
}
