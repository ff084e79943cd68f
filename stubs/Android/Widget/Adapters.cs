// Stand-in for the Android API: Android.Widget adapters and lists (BaseAdapter, ListView, ListPopupWindow). A list
// view builds one child per adapter item; a shown popup is listed in ListPopupWindow.Showing for the host to draw.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public interface IListAdapter : Android.Runtime.IJavaObject
    {
        int Count { get; }

        View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        private readonly List<Action> _observers = new List<Action>();

        protected BaseAdapter()
        {
        }

        protected BaseAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

        public virtual void NotifyDataSetChanged()
        {
            foreach (var observer in _observers.ToArray())
            {
                observer();
            }
        }

        internal void RegisterObserver(Action observer) => _observers.Add(observer);

        internal void UnregisterObserver(Action observer) => _observers.Remove(observer);
    }

    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2
    }

    public class ListView : ViewGroup
    {
        private BaseAdapter _adapter;

        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ChoiceMode ChoiceMode { get; set; }

        public int SelectedItemPosition { get; private set; } = -1;

        public BaseAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter?.UnregisterObserver(Fill);
                _adapter = value;
                _adapter?.RegisterObserver(Fill);
                Fill();
            }
        }

        public void SetSelection(int position) => SelectedItemPosition = position;

        /// <summary>The item position of a child view, or -1.</summary>
        public int GetPositionForView(View view) => IndexOfChild(view);

        /// <summary>One child per item, made by the adapter's drop-down views.</summary>
        private void Fill()
        {
            // Android builds rows with GetView, only for the visible ones and reusing old views;
            // here every item gets a fresh view from GetDropDownView on each fill.
            RemoveAllViews();
            if (_adapter == null)
            {
                return;
            }

            for (var i = 0; i < _adapter.Count; i++)
            {
                AddView(_adapter.GetDropDownView(i, null, this));
            }
        }
    }

    public enum ListPopupWindowInputMethodMode
    {
        FromFocusable = 0,
        Needed = 1,
        NotNeeded = 2
    }

    public class ListPopupWindow : Java.Lang.Object
    {
        public const int PositionPromptAbove = 0;
        public const int PositionPromptBelow = 1;

        private static readonly List<ListPopupWindow> _showing = new List<ListPopupWindow>();
        private readonly Context _context;
        private BaseAdapter _adapter;
        private int _selection = -1;

        /// <summary>
        /// attrs and defStyleAttr are ignored in this stub; Android reads the popup's style from
        /// them.
        /// </summary>
        public ListPopupWindow(Context context, IAttributeSet attrs, int defStyleAttr)
        {
            _context = context;
        }

        public event EventHandler DismissEvent;

        /// <summary>The popups now on screen, oldest first.</summary>
        public static IReadOnlyList<ListPopupWindow> Showing => _showing;

        public View AnchorView { get; set; }

        public bool Modal { get; set; }

        public int PromptPosition { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int HorizontalOffset { get; set; }

        public int VerticalOffset { get; set; }

        public ListPopupWindowInputMethodMode InputMethodMode { get; set; }

        public bool IsShowing => ListView != null;

        /// <summary>The list while the popup shows, else null.</summary>
        public ListView ListView { get; private set; }

        public void SetAdapter(BaseAdapter adapter) => _adapter = adapter;

        public void SetSelection(int position)
        {
            _selection = position;
            ListView?.SetSelection(position);
        }

        public void Show()
        {
            if (IsShowing)
            {
                return;
            }

            ListView = new ListView(_context) { Adapter = _adapter };
            ListView.SetSelection(_selection);
            ListView.DispatchAttachedToWindow();
            _showing.Add(this);
        }

        public void Dismiss()
        {
            if (!IsShowing)
            {
                return;
            }

            _showing.Remove(this);
            ListView.Adapter = null;
            ListView.DispatchDetachedFromWindow();
            ListView = null;
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
