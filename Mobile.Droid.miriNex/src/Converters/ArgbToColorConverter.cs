/*
 * A binding converter that turns an Argb into an Android Color through ToAndroidColor. One shared
 * stateless Instance serves every binding.
 */
using Android.Graphics;
using Core.Binding.Converters;
using Core.Tools.System;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    public class ArgbToColorConverter : ValueConverter<Argb, Color>
    {
        public static readonly ArgbToColorConverter Instance = new ArgbToColorConverter();

        protected override Color TypedConvert(Argb value, object parameter) => value.ToAndroidColor();
    }
}
