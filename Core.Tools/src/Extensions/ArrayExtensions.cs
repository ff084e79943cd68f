/*
 * Concatenates two collections into a new array, with the first copied at index 0 and the second
 * right after it.
 */
using System.Collections.Generic;

namespace Core.Tools.Extensions
{
    public static class ArrayExtensions
    {
        public static T[] ConcatArrays<T>(this ICollection<T> thisArray, params T[] otherArray)
        {
            // The cast selects the ICollection overload instead of this params one, so the call
            // does not recurse.
            return ConcatArrays(thisArray, (ICollection<T>) otherArray);
        }

        public static T[] ConcatArrays<T>(this ICollection<T> thisArray, ICollection<T> otherArray)
        {
            var result = new T[thisArray.Count+otherArray.Count];

            thisArray.CopyTo(result, 0);
            otherArray.CopyTo(result, thisArray.Count);

            return result;
        }
    }
}
