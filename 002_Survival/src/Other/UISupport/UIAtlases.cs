/*
 * Holds a list of sprites as an asset and merges them into one static, case-insensitive lookup
 * shared by every atlas. InstallBindings must run on each atlas before any lookup, since GetSprite
 * and GetSpriteWithoutErrorText only search the static dictionary. Each successful lookup records
 * the requested name, upper-cased and without repeats, in UseSprites.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace Other.UISupport
{
    [CreateAssetMenu(menuName = "Atlases")]
    public class UIAtlases : UnityEngine.ScriptableObject
    {
        [SerializeField] private List<Sprite> _sprites;

        /// <summary>
        /// Keys are lower-cased sprite names, so "Axe_Icon" is stored as "axe_icon" and any casing
        /// of that name finds it.
        /// </summary>
        private static readonly Dictionary<string, Sprite> DictionarySprites;
        
        public static List<string> UseSprites;
        private static List<string> _savedUseSprites;

        public void InstallBindings() => InitializeDictionary();

        /// <summary>
        /// Adds this atlas's sprites to the shared lookup, beside those of atlases initialised before it.
        /// </summary>
        private void InitializeDictionary()
        {
            // Runs before the empty check, so every atlas initialisation empties the list of used
            // names, even for an atlas with no sprites.
            UseSprites.Clear();

            if (_sprites == null || _sprites.Count == 0)
                return;

            foreach (var sprite in _sprites)
            {
                var lowerCase = sprite.name.ToLower();

                // When two sprites share a lower-cased name, the first one added stays and each
                // later one is logged and skipped.
                if (DictionarySprites.ContainsKey(lowerCase))
                {
                    Debug.LogError(string.Format(ConstValues.DefaultFormat, ConstValues.RepeatedKeyDictionary + nameof(UIAtlases),
                        "100%", "80%", Color.white));
                    continue;
                }

                DictionarySprites.Add(lowerCase, sprite);
            }
        }

        /// <summary>
        /// Logs an error naming the missing sprite and returns null, while a found sprite is
        /// returned and its name is recorded as used.
        /// </summary>
        public static Sprite GetSprite(string name)
        {
            if (!DictionarySprites.ContainsKey(name.ToLower()))
            {
                Debug.LogError(string.Format(ConstValues.DefaultFormat, $"[{name.ToUpper()}]",
                    "100%", "80%", Color.red) + string.Format(ConstValues.DefaultFormat,
                    " нету в ", "90%", "100%", Color.white) + string.Format(ConstValues.DefaultFormat, nameof(UIAtlases),
                    "100%", "80%", Color.red));
                return null;
            }

            AddUseSprite(name);
            return DictionarySprites[name.ToLower()];
        }
        
        /// <summary>
        /// Same lookup as GetSprite but silent on a miss; callers must handle a null result.
        /// </summary>
        [CanBeNull]
        public static Sprite GetSpriteWithoutErrorText(string name)
        {
            if (!DictionarySprites.ContainsKey(name.ToLower()))
            {
                return null;
            }

            AddUseSprite(name);
            return DictionarySprites[name.ToLower()];
        }
        
        

        /// <summary>
        /// Logs the atlas's sprite count, then each sprite name with its index, then a closing
        /// line.
        /// </summary>
        public void PrintAll()
        {
            var colorWhite = new Color(0.86f, 0.86f, 0.86f);
            
            Debug.Log(string.Format(ConstValues.DefaultFormat, $"[ATLASES]: НОВЫЙ СПИСОК ИЗОБРАЖЕНИЙ ============_{_sprites.Count}_================================",
                 "80%", "100%", colorWhite));

            for (var i = 0; i < _sprites.Count; i++)
            {
                Debug.Log(string.Format(ConstValues.DefaultFormat, $"{i} -> {_sprites[i].name}", "80%", "100%", colorWhite));
            }
            
            Debug.Log(string.Format(ConstValues.DefaultFormat, $"[ATLASES]: СПИСОК ИЗОБРАЖЕНИЙ ОЧИЩЕН",
                "80%", "100%", colorWhite));
        }

        public static void ClearUseSprite()
        {
            UseSprites.Clear();
        }

        /// <summary>
        /// Stores names upper-cased, so "axe_icon" and "Axe_Icon" count as one entry, "AXE_ICON".
        /// </summary>
        private static void AddUseSprite(string name)
        {
            if (!UseSprites.Contains(name.ToUpper()))
                UseSprites.Add(name.ToUpper());
        }

        /// <summary>
        /// The static collections exist before any instance runs, so lookups before initialisation
        /// simply miss.
        /// </summary>
        static UIAtlases()
        {
            DictionarySprites = new Dictionary<string, Sprite>();
            _savedUseSprites = new List<string>();
            UseSprites = new List<string>();
        }
    }
}
