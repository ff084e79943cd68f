// Stand-in for the Android API: Android.Views.View, ViewGroup and their listener interfaces. A view holds its id,
// children, visibility, enabled state, click and touch handlers and size (a group lays its children out at its top
// left, as a FrameLayout does; the window lays the tree out at the screen's size); drawing is left to the host. Its window's
// tree observer, token and visible frame come from ViewTreeObserver.cs.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }

        void RequestLayout();
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        private ViewStates _visibility;
        private IOnClickListener _onClickListener;
        private IOnTouchListener _onTouchListener;
        private bool _clickable;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            if (attrs != null)
            {
                ApplyAttributes(attrs);
            }
        }

        /// <summary>
        /// This constructor and the next ignore defStyleAttr and defStyleRes in this stub, unlike
        /// Android, which takes default attribute values from them.
        /// </summary>
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler Click;

        public event EventHandler<LongClickEventArgs> LongClick;

        public event EventHandler<TouchEventArgs> Touch;

        public Context Context { get; }

        public Android.Content.Res.Resources Resources => Context?.Resources ?? Android.Content.Res.Resources.System;

        public virtual int Id { get; set; } = NoId;

        public Java.Lang.Object Tag { get; set; }

        public IViewParent Parent { get; internal set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public ViewStates Visibility
        {
            get => _visibility;
            set
            {
                if (_visibility == value)
                {
                    return;
                }

                // Unlike Android, a change to or from Gone does not request a new layout in this
                // stub.
                _visibility = value;
                DispatchVisibilityChanged(this, value);
            }
        }

        public virtual bool Enabled { get; set; } = true;

        public bool Clickable
        {
            get => _clickable || Click != null || _onClickListener != null;
            set => _clickable = value;
        }

        public bool LongClickable { get; set; }

        public virtual bool Selected { get; set; }

        public bool Focusable { get; set; }

        public bool IsFocused { get; private set; }

        public float Alpha { get; set; } = 1f;

        public string ContentDescription { get; set; }

        public Drawable Background { get; set; }

        public ViewOutlineProvider OutlineProvider { get; set; }

        public bool ClipToOutline { get; set; }

        public bool IsAttachedToWindow { get; private set; }

        public int Left { get; private set; }

        public int Top { get; private set; }

        public int Right { get; private set; }

        public int Bottom { get; private set; }

        public int Width => Right - Left;

        public int Height => Bottom - Top;

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        public bool IsShown
        {
            get
            {
                for (var view = this; view != null; view = view.Parent as View)
                {
                    if (view.Visibility != ViewStates.Visible)
                    {
                        return false;
                    }
                }

                return IsAttachedToWindow;
            }
        }

        /// <summary>
        /// In this stub, FindViewById(NoId) finds the first view that still has no id, which is
        /// this view if it has none. Android returns null for NoId.
        /// </summary>
        public View FindViewById(int id) => FindViewTraversal(id);

        public T FindViewById<T>(int id) where T : View => FindViewTraversal(id) as T;

        internal virtual View FindViewTraversal(int id) => id == Id ? this : null;

        public ViewTreeObserver ViewTreeObserver => ViewTreeObserver.Window;

        public Android.OS.IBinder WindowToken => IsAttachedToWindow ? Views.WindowToken.Instance : null;

        /// <summary>The part of the screen the window shows: all of it less a shown soft keyboard.</summary>
        public void GetWindowVisibleDisplayFrame(Rect outRect)
        {
            var metrics = Android.Content.Res.Resources.System.DisplayMetrics;
            outRect.Set(0, 0, metrics.WidthPixels, metrics.HeightPixels - SoftKeyboard.Height);
        }

        public View RootView
        {
            get
            {
                var view = this;
                while (view.Parent is View parent)
                {
                    view = parent;
                }

                return view;
            }
        }

        public void SetOnClickListener(IOnClickListener listener) => _onClickListener = listener;

        public void SetOnTouchListener(IOnTouchListener listener) => _onTouchListener = listener;

        /// <summary>A tap: runs the click handlers of an enabled view; true when one ran.</summary>
        public virtual bool PerformClick()
        {
            // Android's performClick runs the listener of a disabled view too. This stub returns
            // false without running anything when the view is disabled.
            if (!Enabled || (Click == null && _onClickListener == null))
            {
                return false;
            }

            _onClickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public virtual bool PerformLongClick()
        {
            // As in PerformClick, this stub refuses a disabled view, unlike Android.
            if (!Enabled || LongClick == null)
            {
                return false;
            }

            var args = new LongClickEventArgs(true);
            LongClick(this, args);
            return args.Handled;
        }

        /// <summary>Touch listeners first, then OnTouchEvent, as Android dispatches.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (Enabled && _onTouchListener != null && _onTouchListener.OnTouch(this, e))
            {
                return true;
            }

            if (Enabled && Touch != null)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                if (args.Handled)
                {
                    return true;
                }
            }

            return OnTouchEvent(e);
        }

        /// <summary>A clickable view clicks when the touch ends.</summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // Unlike Android, this stub clicks on any touch-up without checking that the touch
            // stayed inside the view. A held touch never triggers PerformLongClick, and
            // LongClickable alone does not make the view take the touch.
            if (!Clickable)
            {
                return false;
            }

            if (e.Action == MotionEventActions.Up)
            {
                PerformClick();
            }

            return true;
        }

        public bool Post(Action action)
        {
            Android.OS.Looper.MainLooper.Enqueue(action, 0);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Android.OS.Looper.MainLooper.Enqueue(action, delayMillis);
            return true;
        }

        /// <summary>Takes the focus from the view that held it in this view's window.</summary>
        public bool RequestFocus()
        {
            // Android refuses a view that is not focusable or not visible and returns false. This
            // stub always gives the focus and returns true.
            var root = this;
            while (root.Parent is View parent)
            {
                root = parent;
            }

            ClearFocusUnder(root);
            IsFocused = true;
            return true;
        }

        private static void ClearFocusUnder(View view)
        {
            view.IsFocused = false;
            for (var i = 0; view is ViewGroup group && i < group.ChildCount; i++)
            {
                ClearFocusUnder(group.GetChildAt(i));
            }
        }

        public void ClearFocus() => IsFocused = false;

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public void SetBackgroundResource(int resId) => Background = new ResourceDrawable(resId);

        public void GetHitRect(Rect outRect) => outRect.Set(Left, Top, Right, Bottom);

        /// <summary>
        /// Empty in this stub, so nothing is redrawn, while Android schedules a redraw.
        /// </summary>
        public virtual void Invalidate()
        {
        }

        public virtual void RequestLayout()
        {
            if (Parent != null)
            {
                Parent.RequestLayout();
            }
            else
            {
                // A window's decor view: its window lays it out again.
                RootLayoutRequested?.Invoke();
            }
        }

        internal Action RootLayoutRequested { get; set; }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) =>
            SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec));

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        /// <summary>Places the view; a new size reaches OnSizeChanged.</summary>
        public void Layout(int l, int t, int r, int b)
        {
            var oldWidth = Width;
            var oldHeight = Height;
            var changed = l != Left || t != Top || r != Right || b != Bottom;
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            if (r - l != oldWidth || b - t != oldHeight)
            {
                OnSizeChanged(r - l, b - t, oldWidth, oldHeight);
            }

            OnLayout(changed, l, t, r, b);
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }

        public virtual void Draw(Canvas canvas) => OnDraw(canvas);

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
        }

        protected virtual void OnFinishInflate()
        {
        }

        internal void FinishInflate() => OnFinishInflate();

        internal virtual void DispatchVisibilityChanged(View changedView, ViewStates visibility) =>
            OnVisibilityChanged(changedView, visibility);

        internal virtual void DispatchAttachedToWindow()
        {
            IsAttachedToWindow = true;
            OnAttachedToWindow();
        }

        internal virtual void DispatchDetachedFromWindow()
        {
            OnDetachedFromWindow();
            IsAttachedToWindow = false;
        }

        /// <summary>Takes the framework attributes of a layout element that every view has.</summary>
        internal virtual void ApplyAttributes(IAttributeSet attrs)
        {
            // This stub reads only id, visibility, enabled, clickable and contentDescription.
            // Other attributes that Android's View constructor applies, such as background, alpha,
            // focusable or padding, are left out.
            var id = ResourceIdManager.ResolveReference(attrs.GetAttributeValue(Android.Util.AttributeSet.AndroidNamespace, "id"));
            if (id != 0)
            {
                Id = id;
            }

            switch (attrs.GetAttributeValue(Android.Util.AttributeSet.AndroidNamespace, "visibility"))
            {
                case "invisible":
                    _visibility = ViewStates.Invisible;
                    break;
                case "gone":
                    _visibility = ViewStates.Gone;
                    break;
            }

            if (attrs.GetAttributeValue(Android.Util.AttributeSet.AndroidNamespace, "enabled") == "false")
            {
                Enabled = false;
            }

            if (attrs.GetAttributeValue(Android.Util.AttributeSet.AndroidNamespace, "clickable") == "true")
            {
                _clickable = true;
            }

            ContentDescription = AttributeText(attrs, "contentDescription") ?? ContentDescription;
        }

        /// <summary>A text attribute, a @string reference resolved.</summary>
        internal string AttributeText(IAttributeSet attrs, string name)
        {
            var value = attrs.GetAttributeValue(Android.Util.AttributeSet.AndroidNamespace, name);
            var reference = ResourceIdManager.ResolveReference(value);
            return reference != 0 ? Resources.GetString(reference) : value;
        }

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }

        public static class MeasureSpec
        {
            private const int ModeMask = 0x3 << 30;

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);

            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);

            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;
        }
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1 << 30,
        AtMost = 2 << 30
    }

    public abstract class ViewOutlineProvider : Java.Lang.Object
    {
        public abstract void GetOutline(View view, Outline outline);
    }

    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ChildCount => _children.Count;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public int IndexOfChild(View child) => _children.IndexOf(child);

        public void AddView(View child) => AddView(child, -1, child.LayoutParameters);

        public void AddView(View child, int index) => AddView(child, index, child.LayoutParameters);

        public void AddView(View child, LayoutParams layoutParams) => AddView(child, -1, layoutParams);

        public void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));

        public virtual void AddView(View child, int index, LayoutParams layoutParams)
        {
            if (child.Parent != null)
            {
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }

            // In this stub, a child added without layout parameters keeps null, while Android
            // gives it the group's default parameters.
            child.LayoutParameters = layoutParams ?? child.LayoutParameters;
            child.Parent = this;
            _children.Insert(index < 0 || index > _children.Count ? _children.Count : index, child);
            if (IsAttachedToWindow)
            {
                child.DispatchAttachedToWindow();
            }

            RequestLayout();
        }

        public virtual void RemoveView(View view)
        {
            var index = _children.IndexOf(view);
            if (index >= 0)
            {
                RemoveViewAt(index);
            }
        }

        public void RemoveViewAt(int index)
        {
            var child = _children[index];
            _children.RemoveAt(index);
            if (child.IsAttachedToWindow)
            {
                child.DispatchDetachedFromWindow();
            }

            child.Parent = null;
            RequestLayout();
        }

        public virtual void RemoveAllViews()
        {
            while (_children.Count > 0)
            {
                RemoveViewAt(_children.Count - 1);
            }
        }

        /// <summary>
        /// This group never passes touches to its children, because it keeps View's
        /// DispatchTouchEvent. Android's ViewGroup consults this method first and then routes each
        /// touch to the child under it.
        /// </summary>
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        /// <summary>
        /// Measures each child within this group's size: match_parent and a fixed size exactly, wrap_content at most
        /// (a view that does not measure itself then takes all of it).
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            foreach (var child in _children.ToArray())
            {
                child.Measure(ChildSpec(MeasuredWidth, child.LayoutParameters?.Width), ChildSpec(MeasuredHeight, child.LayoutParameters?.Height));
            }
        }

        /// <summary>Each child at the group's top left with its measured size, as a FrameLayout places it.</summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            // Unlike FrameLayout, this stub places Gone children too and applies no margins from
            // MarginLayoutParams and no gravity.
            foreach (var child in _children.ToArray())
            {
                child.Layout(0, 0, child.MeasuredWidth, child.MeasuredHeight);
            }
        }

        private static int ChildSpec(int size, int? wanted) => wanted >= 0
            ? MeasureSpec.MakeMeasureSpec(wanted.Value, MeasureSpecMode.Exactly)
            : MeasureSpec.MakeMeasureSpec(size, wanted == LayoutParams.WrapContent ? MeasureSpecMode.AtMost : MeasureSpecMode.Exactly);

        internal override View FindViewTraversal(int id)
        {
            if (id == Id)
            {
                return this;
            }

            foreach (var child in _children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        internal override void DispatchVisibilityChanged(View changedView, ViewStates visibility)
        {
            base.DispatchVisibilityChanged(changedView, visibility);
            foreach (var child in _children.ToArray())
            {
                child.DispatchVisibilityChanged(changedView, visibility);
            }
        }

        internal override void DispatchAttachedToWindow()
        {
            base.DispatchAttachedToWindow();
            foreach (var child in _children.ToArray())
            {
                child.DispatchAttachedToWindow();
            }
        }

        internal override void DispatchDetachedFromWindow()
        {
            foreach (var child in _children.ToArray())
            {
                child.DispatchDetachedFromWindow();
            }

            base.DispatchDetachedFromWindow();
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }
        }
    }
}
