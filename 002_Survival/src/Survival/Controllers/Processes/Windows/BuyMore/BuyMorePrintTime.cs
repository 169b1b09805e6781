/*
 * Turns a duration in seconds into a count plus a localized unit label. It picks the unit (an
 * hour, a day, 30 days or 360 days) whose length is nearest by absolute difference, divides by it,
 * and adds a plural suffix past a per-unit threshold.
 */
using Acme.Localization.Controllers;
using Acme.Utils;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Controllers.Processes.Windows.BuyMore
{
    [RequireComponent(typeof(Text))]
    public class BuyMorePrintTime : MonoBehaviour
    {
        private Text _text;

        private void Start()
        {
            _text ??= GetComponent<Text>();
        }

        public void Set(int timeInSeconds, string[] hours, string[] days)
        {
            // Set can run before Unity calls Start, so the Text is cached here first.
            Start();

            int[] values = {3600, 86400, 2592000, 31104000};

            int nearestKey = 3;
            int nearestDifference = int.MaxValue;
            
            for(int i = 0; i < values.Length; i++)
            {
                int difference = Mathf.Abs(timeInSeconds - values[i]);
                // Strict less-than keeps the smaller unit when two differences tie.
                if (difference < nearestDifference)
                {
                    nearestKey = i;
                    nearestDifference = difference;
                }
            }
            // Integer division truncates. For example, 100000 s is nearest a day (difference
            // 13600), so the result is 1.
            int result = timeInSeconds / values[nearestKey];
            bool isPlural = (nearestKey ==0 && result>60) || 
                            (nearestKey ==1 && result>24) ||
                            (nearestKey ==2 && result>30) ||
                            (nearestKey ==3 && result>12);

            string timerText;
            string pluralText = isPlural ? PluralReceiver.GetPluralByResult(result): "";
            // Hours and days take hours[0] and hours[3]; the 30-day and 360-day units both take
            // hours[4].
            switch(nearestKey)
            {
                case 0: timerText = hours[0]; break;
                case 1: timerText = hours[3]; break;
                case 2: timerText = hours[4]; break;
                case 3: timerText = hours[4]; break;
                default: timerText = "";break;
            }

            string timer = result + " " + timerText + pluralText;

            _text.text = timer;
        }
    }
}
