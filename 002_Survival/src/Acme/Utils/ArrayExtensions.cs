namespace Acme.Utils
{
    public static class ArrayExtensions
    {
        /// <summary>
        /// One of the elements at random; none (the default) from an empty array, as a sound list with no clips.
        /// </summary>
        public static T Random<T>(this T[] array) => array.Length == 0 ? default : array[UnityEngine.Random.Range(0, array.Length)];
    }
}
