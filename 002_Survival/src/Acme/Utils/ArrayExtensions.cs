namespace Acme.Utils
{
    public static class ArrayExtensions
    {
        /// <summary>
        /// One of the elements at random; none (the default) from an empty array, as a sound list with no clips.
        /// </summary>
        public static T Random<T>(this T[] array) => array.Length == 0 ? default : array[UnityEngine.Random.Range(0, array.Length)];

        /// <summary>
        /// The first match; none found is logged as an error.
        /// </summary>
        public static T FindOrLog<T>(this System.Collections.Generic.List<T> list, System.Predicate<T> match) => list.FindOrDefault(match) ?? LogMissing<T>();

        public static T FindOrDefault<T>(this System.Collections.Generic.List<T> list, System.Predicate<T> match) => list.Find(match);

        public static T FirstOrDefaultOrLog<T>(this System.Collections.Generic.IEnumerable<T> items) => System.Linq.Enumerable.FirstOrDefault(items) ?? LogMissing<T>();

        private static T LogMissing<T>()
        {
            UnityEngine.Debug.LogError($"No {typeof(T).Name} found");
            return default;
        }

        public static float Clamp01(this float value) => UnityEngine.Mathf.Clamp01(value);

        /// <summary>
        /// The text of the key in the player's language (the key itself when none is known).
        /// </summary>
        public static string ToLocal(this string key) => Acme.Localization.Controllers.LocalizationManager.Instance?.GetText(key) ?? key;
    }
}
