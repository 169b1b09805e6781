namespace Acme.Utils
{
    public static class ArrayExtensions
    {
        /// <summary>
        /// One of the elements at random; the array must not be empty.
        /// </summary>
        public static T Random<T>(this T[] array) => array[UnityEngine.Random.Range(0, array.Length)];
    }
}
