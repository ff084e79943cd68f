/*
 * Builds an Android Color from an Argb value's alpha, red, green and blue channels.
 */
using Android.Graphics;
using Core.Tools.System;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ColorExtensions
    {
        public static Color ToAndroidColor(this Argb argb) => Color.Argb(argb.A, argb.R, argb.G, argb.B);
    }
}
