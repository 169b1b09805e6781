/*
 * Stores cross-promo pictures as JPG files under the app's persistent data path and reads them
 * back as textures. It also keeps the last seen promo version in PlayerPrefs so callers can tell
 * whether the promo data has changed.
 */
using System.IO;
using UnityEngine;

namespace Plugins.Extensions.CrossPromoModule.Classes
{
    public class CrossPromoOnDisk
    {
        /// <summary>
        /// PlayerPrefs key under which the last seen version is kept.
        /// </summary>
        private const string SAVE_VERSION = "saved.version.crosspomo";
        public void SavePicture(string name, Texture2D tex)
        {
            string path = Application.persistentDataPath + name + ".cross";
            File.WriteAllBytes(
                path, 
                tex.EncodeToJPG());
        }

        public Texture2D LoadPicture(string name)
        {
            string path = GetPath(name);
            if (File.Exists(path))
            {
                // The 1x1 size is only a placeholder, because LoadImage resizes the texture to fit
                // the decoded image.
                Texture2D tex2 = new Texture2D(1, 1);
                tex2.LoadImage(File.ReadAllBytes(path));
                return tex2;
            }
            return null;
        }

        private string GetPath(string name)
        {
            return Application.persistentDataPath + name + ".cross";
        }

        /// <summary>
        /// This has a side effect: a differing version is stored, so a second call with it returns
        /// true. With nothing stored, the default is "1.0", so IsSameVersion("1.0") returns true on
        /// the first run.
        /// </summary>
        public bool IsSameVersion(string version)
        {
            string oldVersion = PlayerPrefs.GetString(SAVE_VERSION, "1.0");
            var same = version == oldVersion;
            
            if (same == false)
            {
                SaveVersion(version);
            }

            return same;
        }

        private void SaveVersion(string version)
        {
            PlayerPrefs.SetString(SAVE_VERSION, version);
        }
    }
}
