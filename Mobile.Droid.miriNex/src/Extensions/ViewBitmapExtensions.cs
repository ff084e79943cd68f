using Android.Graphics;
using Android.Views;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ViewBitmapExtensions
    {
        /// <summary>The laid-out view drawn on a bitmap of its size; null while it has no size.</summary>
        public static Bitmap DrawOnCanvas(this View view)
        {
            if (view.Width <= 0 || view.Height <= 0)
            {
                return null;
            }

            var bitmap = Bitmap.CreateBitmap(view.Width, view.Height, Bitmap.Config.Argb8888);
            view.Draw(new Canvas(bitmap));
            return bitmap;
        }
    }
}
