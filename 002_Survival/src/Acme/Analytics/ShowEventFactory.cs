namespace Acme.Analytics
{
    /// <summary>
    /// Makes the key of a "shown" statistic from the fields of what was shown.
    /// </summary>
    public class ShowEventFactory
    {
        public string Create(AnalyticsFields fields) => "show." + fields.Type + "." + fields.Id;
    }
}
