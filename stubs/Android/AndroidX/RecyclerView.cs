// Stand-in for the AndroidX API: RecyclerView. It holds one child per adapter item (no recycling off screen: the
// host shows every item), made and bound by its adapter, and rebuilt when the adapter reports a change.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        private readonly List<ViewHolder> _holders = new List<ViewHolder>();
        private Adapter _adapter;

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The layout manager is only stored and handed back; this stub never reads its orientation
        /// or reverse flag and lays children out without it, while a real RecyclerView needs one to
        /// position any child.
        /// </summary>
        public LayoutManager GetLayoutManager() => _layoutManager;

        private LayoutManager _layoutManager;

        public void SetLayoutManager(LayoutManager layout) => _layoutManager = layout;

        public int ScrollY { get; private set; }

        public Adapter GetAdapter() => _adapter;

        public virtual void SetAdapter(Adapter adapter)
        {
            _adapter?.Detach(this);
            _adapter = adapter;
            _adapter?.Attach(this);
            Rebuild();
        }

        public ViewHolder FindViewHolderForAdapterPosition(int position) =>
            position >= 0 && position < _holders.Count ? _holders[position] : null;

        /// <summary>
        /// This jumps at once, unlike AndroidX, which animates the scroll.
        /// </summary>
        public void SmoothScrollBy(int dx, int dy) => ScrollBy(dx, dy);

        /// <summary>
        /// Only ScrollY moves, floored at 0 with no upper limit from the content; no child view is
        /// shifted.
        /// </summary>
        public void ScrollBy(int dx, int dy) => ScrollY = Math.Max(0, ScrollY + dy);

        internal void Rebuild()
        {
            foreach (var holder in _holders)
            {
                _adapter?.OnViewRecycled(holder);
            }

            _holders.Clear();
            RemoveAllViews();
            if (_adapter == null)
            {
                return;
            }

            for (var position = 0; position < _adapter.ItemCount; position++)
            {
                var holder = _adapter.OnCreateViewHolder(this, _adapter.GetItemViewType(position));
                holder.Position = position;
                _adapter.OnBindViewHolder(holder, position);
                _holders.Add(holder);
                AddView(holder.ItemView);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            private readonly List<RecyclerView> _views = new List<RecyclerView>();

            protected Adapter()
            {
            }

            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public abstract int ItemCount { get; }

            public virtual int GetItemViewType(int position) => 0;

            public virtual long GetItemId(int position) => -1;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual void OnViewRecycled(ViewHolder holder)
            {
            }

            public void NotifyDataSetChanged()
            {
                foreach (var view in _views.ToArray())
                {
                    view.Rebuild();
                }
            }

            /// <summary>
            /// Each of these rebuilds every holder, unlike AndroidX, which rebinds or animates only
            /// the items named.
            /// </summary>
            public void NotifyItemChanged(int position) => NotifyDataSetChanged();

            public void NotifyItemInserted(int position) => NotifyDataSetChanged();

            public void NotifyItemRemoved(int position) => NotifyDataSetChanged();

            public void NotifyItemRangeChanged(int positionStart, int itemCount) => NotifyDataSetChanged();

            internal void Attach(RecyclerView view) => _views.Add(view);

            internal void Detach(RecyclerView view) => _views.Remove(view);
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView));
            }

            public View ItemView { get; }

            public int AdapterPosition => Position;

            public int BindingAdapterPosition => Position;

            public int LayoutPosition => Position;

            internal int Position { get; set; } = -1;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false)
        {
        }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        public int Orientation { get; set; }

        public bool ReverseLayout { get; set; }
    }
}
