/*
 * Save key constant for the record of purchased New Year items.
 */
namespace DefaultNamespace.NewYear
{
    public class Constants
    {
        public const string SAVE_KEY = "purchased.newyear.items";
    }
}
