/*
 * Reads an integer attribute from a TypedArray as an enum value, falling back to a given default.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class AttributeSetExtensions
    {
        public static T GetEnum<T>(this TypedArray attributes, int stylableId, T defaultValue)
        {
            // Boxing through object lets generic T convert to and from int, so T must be
            // int-backed.
            return (T)((object)attributes.GetInt(stylableId, (int)((object)defaultValue)));
        }
    }
}
