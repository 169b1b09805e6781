namespace DefaultNamespace.Core.Configs
{
    /// <summary>
    /// The app's parameters its server sets: no server is asked here, the burn experiment is off.
    /// </summary>
    public static class AppParametersDataRequestor
    {
        public static bool IsAssetBundleBurnExperimentOn { get; set; }

        /// <summary>
        /// The percent of players the experiment takes tomorrow.
        /// </summary>
        public static int AssetBundleBurnTommorowPercentage { get; set; }

        /// <summary>
        /// Whether this player falls in the percent: true with that chance.
        /// </summary>
        public static bool InRange(this int percent) => UnityEngine.Random.Range(0, 100) < percent;
    }

    /// <summary>
    /// The experiments' parameters a server answers with; text that isn't them throws.
    /// </summary>
    public class ServerExperimentsParam
    {
        public static ServerExperimentsParam Parse(string json) =>
            Newtonsoft.Json.JsonConvert.DeserializeObject<ServerExperimentsParam>(json) ?? throw new System.FormatException(json);
    }

    /// <summary>
    /// Posts a form to the server and answers its text (empty when it failed).
    /// </summary>
    public interface IPostDataOnServer
    {
        System.Collections.IEnumerator Post(string url, UnityEngine.WWWForm form, System.Action<string> onAnswer, string defaultAnswer);
    }
}
