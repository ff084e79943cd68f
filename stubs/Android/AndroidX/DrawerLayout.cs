// Stand-in for the AndroidX API: DrawerLayout, the side drawer. Its first child is the content; the others are
// drawers, shown over it only while open (hidden while closed, so the host does not show them).
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace AndroidX.Core.View
{
    public static class GravityCompat
    {
        public const int Start = 0x00800003;
        public const int End = 0x00800005;
    }
}

namespace AndroidX.DrawerLayout.Widget
{
    public class DrawerLayout : ViewGroup
    {
        private bool _isOpen;

        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;

        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;

        /// <summary>
        /// Ignores gravity: one flag serves every drawer, where AndroidX checks the drawer at that
        /// gravity.
        /// </summary>
        public bool IsDrawerOpen(int gravity) => _isOpen;

        public void OpenDrawer(int gravity) => SetOpen(true);

        public void CloseDrawer(int gravity) => SetOpen(false);

        public void CloseDrawers() => SetOpen(false);

        public override void AddView(View child, int index, LayoutParams layoutParams)
        {
            base.AddView(child, index, layoutParams);
            ShowDrawers();
        }

        /// <summary>
        /// Switches at once and raises the event synchronously; AndroidX slides the drawer and
        /// reports opened or closed when the slide settles.
        /// </summary>
        private void SetOpen(bool open)
        {
            if (_isOpen == open)
            {
                return;
            }

            _isOpen = open;
            ShowDrawers();
            var drawer = ChildCount > 1 ? GetChildAt(1) : null;
            if (open)
            {
                DrawerOpened?.Invoke(this, new DrawerOpenedEventArgs(drawer));
            }
            else
            {
                DrawerClosed?.Invoke(this, new DrawerClosedEventArgs(drawer));
            }
        }

        private void ShowDrawers()
        {
            for (var i = 1; i < ChildCount; i++)
            {
                GetChildAt(i).Visibility = _isOpen ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public class DrawerOpenedEventArgs : EventArgs
        {
            public DrawerOpenedEventArgs(View drawerView)
            {
                DrawerView = drawerView;
            }

            public View DrawerView { get; }
        }

        public class DrawerClosedEventArgs : EventArgs
        {
            public DrawerClosedEventArgs(View drawerView)
            {
                DrawerView = drawerView;
            }

            public View DrawerView { get; }
        }
    }
}
