/*
 * Turns vector drawable resources into ARGB bitmaps and keeps each one in a static dictionary
 * keyed by resource id, so later requests for the same id return the same Bitmap instance without
 * drawing again.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public static class BitmapCache
    {
        public static Bitmap GetByVectorResourceId(Context context, int resourceId)
        {
            if (_cache.TryGetValue(resourceId, out var bitmap))
            {
                return bitmap;
            }

            var drawable = GetBitmapFromVector(context, resourceId);
            _cache.Add(resourceId, drawable);

            return drawable;
        }

        private static Bitmap GetBitmapFromVector(Context context, int resourceId)
        {
            var drawable = ContextCompat.GetDrawable(context, resourceId);

            // The bitmap takes the drawable's intrinsic size, and SetBounds below stretches the
            // drawable over the whole canvas so it fills exactly that size.
            var bitmap = Bitmap.CreateBitmap(drawable.IntrinsicWidth, drawable.IntrinsicHeight, Bitmap.Config.Argb8888);

            var canvas = new Canvas(bitmap);

            drawable.SetBounds(0, 0, canvas.Width, canvas.Height);

            drawable.Draw(canvas);

            return bitmap;
        }

        private static readonly Dictionary<int, Bitmap> _cache = new Dictionary<int, Bitmap>();
    }
}
