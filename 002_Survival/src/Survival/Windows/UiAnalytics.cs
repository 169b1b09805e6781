using System.Collections.Generic;
using UnityEngine;

namespace Survival.Windows
{
    /// <summary>
    /// The windows' own analytics events: each is kept and logged, nothing is sent.
    /// </summary>
    public class UiAnalytics
    {
        public static UiAnalytics Instance { get; } = new UiAnalytics();

        public readonly List<string> Sent = new List<string>();

        public void Send(string name)
        {
            Sent.Add(name);
            Debug.Log("UiAnalytics: " + name);
        }
    }
}
