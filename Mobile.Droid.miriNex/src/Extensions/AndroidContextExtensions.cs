/*
 * Wraps Android TypedArray reads so attribute values can be read inside a using block and the
 * array is recycled when the block ends.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class AndroidContextExtensions
    {
        /// <summary>The values of a styleable's attributes, indexed as the styleable lists them, recycled on Dispose.</summary>
        public static DisposableTypedArray ObtainUnsortedStyledAttributes(this Context context, IAttributeSet attrs, int[] styleable)
        {
            return new DisposableTypedArray(context.ObtainStyledAttributes(attrs, styleable));
        }

        /// <summary>The dimension at the index, null when the attribute is not set.</summary>
        public static float? GetNullableFloatDimension(this DisposableTypedArray typedArray, int index)
        {
            // Checking HasValue first tells an unset attribute, returned as null, apart from one
            // set to zero.
            return typedArray.TypedArray.HasValue(index) ? typedArray.TypedArray.GetDimension(index, 0) : (float?)null;
        }

        public sealed class DisposableTypedArray : IDisposable
        {
            public DisposableTypedArray(TypedArray typedArray)
            {
                TypedArray = typedArray;
            }

            public TypedArray TypedArray { get; }

            public int GetResourceId(int index, int defValue) => TypedArray.GetResourceId(index, defValue);

            public string GetString(int index) => TypedArray.GetString(index);

            public bool GetBoolean(int index, bool defValue) => TypedArray.GetBoolean(index, defValue);

            /// <summary>
            /// Recycling returns the array to Android, so neither the wrapper nor its TypedArray
            /// may be read after Dispose.
            /// </summary>
            public void Dispose() => TypedArray.Recycle();
        }
    }
}
