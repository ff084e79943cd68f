/*
 * Feeds the combo box's popup list. It turns each element of ItemsSource into a bound item view
 * chosen by the template selector, reuses recycled views whose template matches and reports taps
 * on items as a list position through ItemIndexClicked. Replacing ItemsSource or
 * ItemTemplateSelector, or any change event from an observable source, refreshes the whole list.
 * The selector also builds the separate view that shows the selected item in the closed combo box.
 */
namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using Android.Content;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using Core.Binding;
    using Core.Binding.Attributes;
    using Core.Binding.BindingContext;
    using Core.Binding.Exceptions;
    using Core.Binding.Extensions;
    using Core.Binding.WeakSubscription;
    using Core.Tools.Extensions;
    using CoreBinding;
    using CoreBinding.Binding;

    public class ComboBoxWithMultipleLayoutsAdapter : BaseAdapter
    {
        private static readonly Core.Tools.Application.Instrumentation.Log.ILogger _logger =
            Core.Tools.Application.Instrumentation.Log.LoggerFactory.GetClassLogger(
                className: nameof(ComboBoxWithMultipleLayoutsAdapter));

        private readonly Context _context;
        /// <summary>
        /// Binding context with no data context; it only supplies the layout inflater holder that
        /// is passed to view creators.
        /// </summary>
        private readonly IMvxAndroidBindingContext _bindingContext;

        private System.Collections.IEnumerable _itemsSource;
        private IExtendedTemplateSelectorForComboBox _itemTemplateSelector;
        /// <summary>
        /// Weak subscription to the current source's change events; it is disposed whenever the
        /// source is replaced.
        /// </summary>
        private IDisposable _subscription;

        public ComboBoxWithMultipleLayoutsAdapter(Context context)
        {
            _context = context;
            _bindingContext = new MvxAndroidBindingContext(
                layoutInflaterHolder: new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)), dataContext: null);

            if (_bindingContext == null)
            {
                throw new BindingCoreException("bindingContext is null during MvxAdapter creation - Adapter's should only be created when a specific binding context has been placed on the stack");
            }
        }

        protected ComboBoxWithMultipleLayoutsAdapter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        private Context Context
        {
            get { return this._context; }
        }

        private IMvxAndroidBindingContext BindingContext
        {
            get { return this._bindingContext; }
        }

        [SetToNullAfterBinding]
        public System.Collections.IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set { SetItemsSource(value); }
        }

        public override int Count
        {
            // A null source counts as empty, so the list shows no rows.
            get { return ItemsSource?.GetCount() ?? 0; }
        }

        public IExtendedTemplateSelectorForComboBox ItemTemplateSelector
        {
            get { return _itemTemplateSelector; }
            set
            {
                if (_itemTemplateSelector == value)
                {
                    return;
                }

                _itemTemplateSelector = value;

                // Without a source there are no rows to rebuild, so the refresh is skipped, and
                // rows are built with the new selector once a source arrives.
                if (_itemsSource == null)
                {
                    return;
                }

                NotifyDataSetChanged();
            }
        }

        public event Action<int> ItemIndexClicked;

        private void SetItemsSource(IEnumerable value)
        {
            // The reference check means that assigning the same collection again does not refresh
            // the list.
            if (_itemsSource == value)
                return;

            // The old subscription is disposed before the new source is stored, so events from the
            // previous collection no longer reach this adapter.
            _subscription?.Dispose();
            _subscription = null;
            _itemsSource = value;

            if (_itemsSource != null && !(_itemsSource is IList))
            {
                _logger.Warn("You are currently binding to IEnumerable - this can be inefficient, especially for large collections. Binding to IList is more efficient.");
            }

            if (_itemsSource is INotifyCollectionChanged newObserver)
            {
                // A weak subscription keeps the collection from holding a strong reference to the
                // adapter. Every change event triggers a full refresh, whatever the change was.
                _subscription = newObserver.WeakSubscribe(OnItemsSourceCollectionChanged);
            }

            NotifyDataSetChanged();
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyDataSetChanged(e);
        }

        private void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            this.RealNotifyDataSetChanged();
        }

        public override void NotifyDataSetChanged()
        {
            this.RealNotifyDataSetChanged();
        }

        /// <summary>
        /// Skips the refresh once the Java peer's handle is gone. Any exception from the base
        /// refresh is logged rather than propagated, and the logged hint points at updates made
        /// from a background task.
        /// </summary>
        private void RealNotifyDataSetChanged()
        {
            try
            {
                if (Handle == IntPtr.Zero)
                {
                    return;
                }

                base.NotifyDataSetChanged();
            }
            catch (Exception exception)
            {
                _logger.InfoException(exception, "Exception masked during Adapter RealNotifyDataSetChanged Are you trying to update your collection from a background task? See http://goo.gl/0nW0L6");
                _logger.DevError("Exception masked during Adapter RealNotifyDataSetChanged Are you trying to update your collection from a background task? See http://goo.gl/0nW0L6");
            }
        }

        public int GetPosition(object item)
        {
            return ItemsSource.GetPosition(item);
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // typically this is not required
            // http://stackoverflow.com/questions/3688097/android-listview-description
            return null;
        }

        public override long GetItemId(int position)
        {
            // typically this is not required
            // http://stackoverflow.com/questions/3688097/android-listview-description
            return position;
        }

        /// <summary>
        /// Drop-down rows and normal rows are built the same way.
        /// </summary>
        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (ItemsSource == null)
            {
                _logger.DevError("GetView called when ItemsSource is null");
                return null;
            }
            return GetBindableView(position, convertView, parent);
        }

        /// <summary>
        /// A recycled view is reused only when its Tag holds a BaseListItemView built from the same
        /// template; for example, a row mapped to template A that arrives with a convertView built
        /// for template B gets a fresh view. A new view stores itself in its content's Tag so that
        /// later recycling can find it, and either way the view receives the new data context.
        /// </summary>
        private View GetBindableView(int position, View convertView, ViewGroup parent)
        {
            var dataContext = ItemsSource.ElementAt(position);
            int templateId = ItemTemplateSelector.NotNull().GetItemLayoutId(ItemTemplateSelector.NotNull().GetItemViewType(dataContext));
            BaseListItemView view;
            if (convertView?.Tag is BaseListItemView boundItemView && boundItemView.TemplateId == templateId)
            {
                view = boundItemView;
                view.Localize();
            }
            else
            {
                view = CreateBindableView(dataContext: dataContext, parent: parent, templateId: templateId);
                view.Content.Tag = view;
            }

            view.WillUseItemView(dataContext);
            view.DataContext = dataContext;

            return view.Content;
        }

        /// <summary>
        /// The creator is looked up by the item's view type and receives the inflater holder, the
        /// item, the parent and the template id. The click handler is attached weakly, and only
        /// when the selector marks the item as clickable.
        /// </summary>
        private BaseListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            int itemViewType = ItemTemplateSelector.NotNull().GetItemViewType(dataContext);

            BaseListItemView bindableView =
                ItemTemplateSelector.NotNull()
                    .GetViewCreator(itemViewType)(_bindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
            bindableView.Initialize();

            if (IsClickable(dataContext))
            {
                bindableView.Content.Click += new EventHandler(ItemOnClick).AsWeak();
            }

            return bindableView;
        }

        private bool IsClickable(object dataContext)
        {
            // With no selector, every item counts as clickable.
            return ItemTemplateSelector == null || ItemTemplateSelector.IsClickable(dataContext);
        }

        /// <summary>
        /// Maps the tapped view back to its row through the ListView that directly contains it; a
        /// view that is not a direct ListView child is ignored.
        /// </summary>
        private void ItemOnClick(object sender, EventArgs e)
        {
            View view = (View)sender;

            if (!(view.Parent is ListView listView))
                return;

            var position = listView.GetPositionForView(view);

            ItemIndexClicked.Raise(position);
        }

        /// <summary>
        /// Builds the view for the combo box's closed state, and returns null when no selector is
        /// set.
        /// </summary>
        public BaseListItemView CreateSelectedItemView(object dataContext, ViewGroup parent, int templateId)
        {
            return this.ItemTemplateSelector?.CreateSelectedItem(BindingContext.LayoutInflaterHolder, dataContext, parent);
        }
    }
}
