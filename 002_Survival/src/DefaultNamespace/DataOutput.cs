using System;
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Small flags of the player's progress kept in PlayerPrefs: the shop lotteries owned and
    /// whether the desert-house tip was shown. LoadData reads them, SaveData writes them.
    /// </summary>
    public static class DataOutput
    {
        private const string KEY = "data.output";

        [Serializable]
        public class Values
        {
            public List<string> ShopLotteries = new List<string>();
            public bool NotShowMessage;
        }

        public static Values Data { get; private set; } = new Values();

        public static void LoadData()
        {
            var json = PlayerPrefs.GetString(KEY, "");
            Data = string.IsNullOrEmpty(json) ? new Values() : JsonUtility.FromJson<Values>(json);
        }

        public static void SaveData()
        {
            PlayerPrefs.SetString(KEY, JsonUtility.ToJson(Data));
        }
    }
}
