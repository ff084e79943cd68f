using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Color;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class ViewExtensions
    {
        /// <summary>The colour a theme attribute of the view's theme names.</summary>
        public static Color GetMaterialColor(this View view, int colorAttributeResId)
        {
            return new Color(MaterialColors.GetColor(view, colorAttributeResId));
        }

        /// <summary>
        /// Sets the background from the first colour resource the app has; a view keeps its background
        /// when neither is there.
        /// </summary>
        public static void SetBackgroundColorIfPossibleByGettingColorFromResources(this View view, params int[] colorResIds)
        {
            var resources = view.Context?.Resources;
            if (resources == null)
            {
                return;
            }

            foreach (var colorResId in colorResIds)
            {
                try
                {
                    view.SetBackgroundColor(new Color(resources.GetColor(colorResId)));
                    return;
                }
                catch (Android.Content.Res.Resources.NotFoundException)
                {
                }
            }
        }

        /// <summary>Places the view in its frame by the gravity.</summary>
        public static void UpdateGravity(this View view, GravityFlags gravity)
        {
            if (view.LayoutParameters is FrameLayout.LayoutParams layoutParams)
            {
                layoutParams.Gravity = gravity;
                view.LayoutParameters = layoutParams;
            }
        }
    }
}
