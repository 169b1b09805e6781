using System;
using UnityEngine;

namespace Data.Location.Data
{
    /// <summary>
    /// Gives the JSON of a sheet of the game's data, from the copy shipped in Resources at its path;
    /// "[]" when the game holds none.
    /// </summary>
    public static class DataDownloader
    {
        public static string DownloadJson(string path, Type type)
        {
            var asset = Resources.Load<TextAsset>(path);
            return asset == null || string.IsNullOrEmpty(asset.text) ? "[]" : asset.text;
        }
    }
}
