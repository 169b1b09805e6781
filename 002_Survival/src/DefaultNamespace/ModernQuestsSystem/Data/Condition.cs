using System;
using UnityEngine;


namespace DefaultNamespace.ModernQuestsSystem.Data
{
    /// <summary>
    /// Met once RequiredEvent has happened RequiredValue times; Value counts the times so far.
    /// </summary>
    [Serializable]
    public class Condition
    {
        public string RequiredEvent;
        public int RequiredValue;
        public int Value;

        public Condition Clone() => (Condition)MemberwiseClone();
    }
}
