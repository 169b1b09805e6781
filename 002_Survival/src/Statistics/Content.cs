namespace Statistics
{
    /// <summary>
    /// What a statistic event is about (its uid).
    /// </summary>
    public class Content
    {
        public readonly string Uid;

        public Content(string uid)
        {
            Uid = uid;
        }
    }
}
