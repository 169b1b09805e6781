namespace Acme.Utils
{
    /// <summary>
    /// The plural ending of a unit shown after a count: none for one, "s" otherwise.
    /// </summary>
    public static class PluralReceiver
    {
        public static string GetPluralByResult(int result)
        {
            return result == 1 ? "" : "s";
        }
    }
}
