using UnityEngine;

namespace DiaryConditionEvaluator
{
    /// <summary>
    /// A diary record's condition: the flag of its name is set in the player's prefs.
    /// </summary>
    public class DiaryConditionEvaluator
    {
        public bool IsTrue(string condition) => !string.IsNullOrEmpty(condition) && PlayerPrefs.GetInt(condition, 0) > 0;
    }
}
