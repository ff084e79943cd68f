/*
 * Feeds a RecyclerView from an untyped ItemsSource, with an optional header row at position 0.
 * Every position is shifted by ShownHeaderCount before an item is looked up. View types come from
 * ItemTemplateSelector, with -1 reserved for the header. Holders are built either by the selector
 * itself or by creators set from outside, and binding a row only sets its binding context's
 * DataContext. Any change to the source, the header context or the header's visibility triggers a
 * full NotifyDataSetChanged.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Android.Content;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using AndroidRecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>
    /// Rows for the items of ItemsSource, after an optional header row bound to HeaderContext. Each row
    /// is inflated from its template and handed to a holder from the creator set for it.
    /// </summary>
    public class DecoratedRecyclerViewAdapter : AndroidRecyclerView.Adapter
    {
        /// <summary>
        /// Reserved for the header; the item template selector must never return this value for an
        /// item.
        /// </summary>
        private const int HeaderViewType = -1;

        private readonly LayoutInflater _layoutInflater;
        private readonly int _headerTemplateId;
        private readonly int _headerCount;
        private Func<View, IMvxAndroidBindingContext, AndroidRecyclerView.ViewHolder> _viewHolderCreator;
        private Func<View, IMvxAndroidBindingContext, AndroidRecyclerView.ViewHolder> _headerViewHolderCreator;
        private IEnumerable _itemsSource;
        private object _headerDataContext;
        /// <summary>
        /// The header starts out visible, but ShownHeaderCount also needs a template and either
        /// headerCount or a header context.
        /// </summary>
        private bool _isHeaderVisible = true;

        public DecoratedRecyclerViewAdapter(Context context, int headerTemplateId, int headerCount, DecoratedRecyclerViewBase decoratedRecyclerView)
        {
            _layoutInflater = LayoutInflater.From(context);
            _headerTemplateId = headerTemplateId;
            _headerCount = headerCount;
            RecyclerView = decoratedRecyclerView;
        }

        public DecoratedRecyclerViewBase RecyclerView { get; }

        public IMvxTemplateSelector ItemTemplateSelector { get; set; }

        /// <summary>An item's row was bound (it comes into view), with the item's index.</summary>
        public event Action<int> ItemBound;

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                // Unsubscribing from the old collection first means a replaced source no longer
                // triggers refreshes.
                if (_itemsSource is INotifyCollectionChanged oldCollection)
                {
                    oldCollection.CollectionChanged -= OnCollectionChanged;
                }

                _itemsSource = value;
                if (_itemsSource is INotifyCollectionChanged newCollection)
                {
                    newCollection.CollectionChanged += OnCollectionChanged;
                }

                // Every assignment redraws all rows, even when the same collection is assigned
                // again.
                NotifyDataSetChanged();
            }
        }

        public object HeaderDataContext
        {
            get => _headerDataContext;
            set
            {
                _headerDataContext = value;
                NotifyDataSetChanged();
            }
        }

        public bool IsHeaderVisible
        {
            get => _isHeaderVisible;
            set
            {
                _isHeaderVisible = value;
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// The header row shows while it is visible and has a template, and either the list always
        /// has one (headerCount) or a header data context is set.
        /// </summary>
        private int ShownHeaderCount =>
            _isHeaderVisible && _headerTemplateId != 0 && (_headerCount > 0 || _headerDataContext != null) ? 1 : 0;

        /// <summary>
        /// Counts the items by enumerating the whole source on each call. For example, a shown
        /// header and 10 items give 11.
        /// </summary>
        public override int ItemCount => ShownHeaderCount + (_itemsSource?.Cast<object>().Count() ?? 0);

        public void SetViewHolderCreator(Func<View, IMvxAndroidBindingContext, AndroidRecyclerView.ViewHolder> creator) => _viewHolderCreator = creator;

        public void SetHeaderViewHolderCreator(Func<View, IMvxAndroidBindingContext, AndroidRecyclerView.ViewHolder> creator) => _headerViewHolderCreator = creator;

        public override int GetItemViewType(int position)
        {
            // Example: with a header shown, position 0 is the header and position 3 asks the
            // selector about item 2.
            return position < ShownHeaderCount ? HeaderViewType : ItemTemplateSelector.GetItemViewType(GetItem(position));
        }

        public override AndroidRecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var isHeader = viewType == HeaderViewType;
            var layoutId = isHeader ? _headerTemplateId : ItemTemplateSelector.GetItemLayoutId(viewType);
            var bindingContext = new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(_layoutInflater), null);
            // The selector builds item holders itself only when no item creator has been set; a
            // set creator always takes precedence.
            if (!isHeader && _viewHolderCreator == null && ItemTemplateSelector is IViewHolderTemplateSelector viewHolderSelector)
            {
                return viewHolderSelector.CreateViewHolder(_layoutInflater.Inflate(layoutId, parent, false), bindingContext, viewType);
            }

            // Without a matching creator this throws, so the needed creator must be set before
            // rows are created.
            var creator = (isHeader ? _headerViewHolderCreator : _viewHolderCreator)
                          ?? throw new InvalidOperationException("No view holder creator for " + (isHeader ? "the header" : "items"));
            return creator(_layoutInflater.Inflate(layoutId, parent, false), bindingContext);
        }

        public override void OnBindViewHolder(AndroidRecyclerView.ViewHolder holder, int position)
        {
            // The header row gets HeaderDataContext, which can be null when headerCount alone
            // makes the header show. Every holder must implement IMvxBindingContextOwner, or the
            // cast below throws.
            var dataContext = position < ShownHeaderCount ? _headerDataContext : GetItem(position);
            ((IMvxBindingContextOwner)holder).BindingContext.DataContext = dataContext;
            if (position >= ShownHeaderCount)
            {
                // The reported index excludes the header, so it matches the item's index in
                // ItemsSource.
                ItemBound?.Invoke(position - ShownHeaderCount);
            }
        }

        public override void OnViewRecycled(AndroidRecyclerView.ViewHolder holder)
        {
            // Clearing the data context detaches the recycled row from its item until the row is
            // bound again.
            base.OnViewRecycled(holder);
            ((IMvxBindingContextOwner)holder).BindingContext.DataContext = null;
        }

        /// <summary>
        /// Maps an adapter position back to an index in ItemsSource by removing the header offset.
        /// </summary>
        private object GetItem(int position) => _itemsSource.Cast<object>().ElementAt(position - ShownHeaderCount);

        /// <summary>
        /// Any kind of collection change, even a single added item, refreshes every row rather than
        /// just the affected range.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged();
    }
}
