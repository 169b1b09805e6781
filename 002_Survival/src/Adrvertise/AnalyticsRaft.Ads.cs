/*
 * Turns ad lifecycle calls into named AnalyticsManager events, each carrying a dictionary of type
 * and place plus, when given, a result and extra data. Interstitial and video showing share the
 * ad_showing name and differ only in the type passed.
 */
using System.Collections.Generic;
using Acme.Analytics;
using Advertising.Enums;

namespace Adrvertise
{
    /// <summary>
    /// The ad events: each is kept by the AnalyticsManager with its type, place and result.
    /// </summary>
    public partial class AnalyticsRaft
    {
        /// <summary>
        /// Optional for Zenject, which leaves it null when nothing is bound.
        /// </summary>
        [Zenject.Inject(Optional = true)] private readonly AnalyticsManager _analyticsManager;

        public void SendInterstitialShowing(string type, string place) =>
            Send("ad_showing", type, place, null);

        public void SendInterstitialShowResult(string type, string place, string result) =>
            Send("ad_show_result", type, place, result);

        public void SendVideoShowing(string type, string place) =>
            Send("ad_showing", type, place, null);

        public void SendVideoShowResult(string type, string place, string result, string addData)
        {
            // The data entry is added even when addData is null.
            var parameters = Parameters(type, place, result);
            parameters["data"] = addData;
            _analyticsManager.TrackEvent("ad_show_result", parameters);
        }

        /// <summary>How a wait for a video went: 1 shown at once, 2 waiting, 3 loaded, 4 failed.</summary>
        public void SendVideoWaitingResult(string addData, string place, int step)
        {
            // The step becomes the result text: step 3 is sent as result "3" with type "video".
            var parameters = Parameters("video", place, step.ToString());
            parameters["data"] = addData;
            _analyticsManager.TrackEvent("ad_video_waiting", parameters);
        }

        /// <summary>
        /// A single parameter: the name of the Result value.
        /// </summary>
        public void SendVideoResult(Result result) =>
            _analyticsManager.TrackEvent("ad_video_result", "result", result.ToString());

        private void Send(string name, string type, string place, string result) =>
            _analyticsManager.TrackEvent(name, Parameters(type, place, result));

        /// <summary>
        /// Type and place are always keys, even when their values are null; result is left out when
        /// null, so showing events carry two keys.
        /// </summary>
        private static Dictionary<string, string> Parameters(string type, string place, string result)
        {
            var parameters = new Dictionary<string, string> { { "type", type }, { "place", place } };
            if (result != null)
                parameters["result"] = result;
            return parameters;
        }

        /// <summary>An advert's step at its place (before showing, preloading...).</summary>
        public void AdvAction(AnalyticsAdvActions action) =>
            _analyticsManager.TrackEvent("adv_action", "action", action.ToString());
    }
}
