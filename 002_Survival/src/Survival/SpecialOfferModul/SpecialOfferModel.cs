using System.Collections.Generic;
using Newtonsoft.Json;

namespace Survival.SpecialOfferModul
{
    /// <summary>
    /// The special offer's state while the game runs: whether the player leaves for the first
    /// time, the shows counted per offer (loaded by SpecialOfferStarter) and the offer shown.
    /// </summary>
    public static class SpecialOfferModel
    {
        public static bool IsFirstExit;
        public static List<int> CountShow;
        public static Offer Model = new Offer();

        public class Offer
        {
            public OfferInterface Interface = new OfferInterface();
        }

        public class OfferInterface
        {
            public string Icon;
        }
    }

    /// <summary>
    /// The shows counted per special offer as saved text.
    /// </summary>
    public static class CountShowJSON
    {
        public static string Serialize(List<int> countShow) => JsonConvert.SerializeObject(countShow);

        public static List<int> Deserialize(string json) => JsonConvert.DeserializeObject<List<int>>(json);
    }
}
