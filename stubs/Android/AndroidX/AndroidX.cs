// Stand-in for the AndroidX API: AppCompat (AppCompatActivity, AppCompatImageButton), ConstraintLayout, Core
// (ContextCompat, ImageViewCompat) and ViewPager2.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class AppCompatImageButton : ImageButton
    {
        public AppCompatImageButton(Context context) : base(context)
        {
        }

        public AppCompatImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace AndroidX.ConstraintLayout.Widget
{
    public class ConstraintLayout : Android.Views.ViewGroup
    {
        public ConstraintLayout(Context context) : base(context)
        {
        }

        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ConstraintLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        /// <summary>
        /// Ignores context and wraps the id in a ResourceDrawable; AndroidX loads the drawable
        /// through the context and its theme.
        /// </summary>
        public static Drawable GetDrawable(Context context, int id) => new ResourceDrawable(id);

        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);
    }
}

namespace AndroidX.Core.Widget
{
    public static class ImageViewCompat
    {
        public static void SetImageTintList(ImageView view, ColorStateList tintList) => view.ImageTintList = tintList;
    }
}

namespace AndroidX.ViewPager2.Widget
{
    /// <summary>Shows one page of its adapter's pages at a time.</summary>
    public class ViewPager2 : Android.Views.ViewGroup
    {
        private int _currentItem;

        public ViewPager2(Context context) : base(context)
        {
        }

        public ViewPager2(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int CurrentItem
        {
            get => _currentItem;
            set => SetCurrentItem(value, true);
        }

        /// <summary>
        /// Ignores smoothScroll and adapter bounds; AndroidX clamps the item to the adapter's range
        /// and also reports scroll events.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (_currentItem == item)
            {
                return;
            }

            _currentItem = item;
            foreach (var callback in _callbacks.ToArray())
            {
                callback.OnPageSelected(item);
            }
        }

        private readonly System.Collections.Generic.List<OnPageChangeCallback> _callbacks = new System.Collections.Generic.List<OnPageChangeCallback>();

        public void RegisterOnPageChangeCallback(OnPageChangeCallback callback) => _callbacks.Add(callback);

        public void UnregisterOnPageChangeCallback(OnPageChangeCallback callback) => _callbacks.Remove(callback);

        public abstract class OnPageChangeCallback : Java.Lang.Object
        {
            public virtual void OnPageSelected(int position)
            {
            }
        }
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        /// <summary>
        /// Finishes only this activity; AndroidX also finishes the activities below it with the
        /// same affinity.
        /// </summary>
        public static void FinishAffinity(Android.App.Activity activity) => activity.Finish();
    }
}
