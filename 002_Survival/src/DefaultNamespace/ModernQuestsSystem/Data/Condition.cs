using System;
using UnityEngine;


namespace DefaultNamespace.ModernQuestsSystem.Data
{
    /// <summary>
    /// Met once Event has happened Count times.
    /// </summary>
    [Serializable]
    public class Condition
    {
        public string Event;
        public int Count;
    }
}
