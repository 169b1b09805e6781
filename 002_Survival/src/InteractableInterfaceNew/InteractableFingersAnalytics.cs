/*
 * Checks keyFinger against the Uids in the quest database and returns early on a match. Only when
 * no quest has that Uid does it write a fixed debug log line.
 */
using System.Linq;
using Adrvertise;
using DefaultNamespace.ModernQuestsSystem.Data;
using UnityEngine;

namespace InteractableInterfaceNew
{
    public class InteractableFingersAnalytics
    {
        private readonly ModernQuestsDb _questsDb;
        private readonly AnalyticsRaft _analyticsRaft;

        public void SendAnalyticsThenShowFinger(string uidFinger,
            string keyFinger)
        {
            if (_questsDb.Get().Any(x => x.Uid == keyFinger))
            {
                return;
            }

            Debug.Log("SendAnalyticsThenShowFinger");
        }
    }
}
