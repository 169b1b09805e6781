using System.Collections.Generic;

namespace BrisaFen.Editor.Prefabs
{
    /// <summary>
    /// Array edits that return a new array and leave the one passed in unchanged.
    /// </summary>
    static class ArrayUtility
    {
        public static T[] Add<T>(T[] array, T item)
        {
            return Insert(array, array.Length, item);
        }

        public static T[] Insert<T>(T[] array, int index, T item)
        {
            var list = new List<T>(array);
            list.Insert(index, item);
            return list.ToArray();
        }

        public static T[] RemoveAt<T>(T[] array, int index)
        {
            var list = new List<T>(array);
            list.RemoveAt(index);
            return list.ToArray();
        }

        /// <summary>
        /// Removes the first element equal to item; an array without it comes back as a copy.
        /// </summary>
        public static T[] Remove<T>(T[] array, T item)
        {
            var list = new List<T>(array);
            list.Remove(item);
            return list.ToArray();
        }
    }
}
