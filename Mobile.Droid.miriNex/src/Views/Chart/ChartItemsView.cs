using System.Collections.Specialized;
using Android.Content;
using Android.Util;
using Android.Views;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// A layer of a panel that shows one marker per item of its source (trades, target levels),
    /// redrawn when the source or its items change.
    /// </summary>
    public abstract class ChartItemsView<TItem> : View
    {
        private IUIThreadCollection<TItem> _itemsSource;

        protected ChartItemsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IUIThreadCollection<TItem> ItemsSource
        {
            get => _itemsSource;
            set
            {
                if (_itemsSource != null)
                {
                    _itemsSource.CollectionChanged -= OnItemsChanged;
                }

                _itemsSource = value;
                if (_itemsSource != null)
                {
                    _itemsSource.CollectionChanged += OnItemsChanged;
                }

                OnItemsChanged();
            }
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => OnItemsChanged();

        /// <summary>The source or its items changed: the layer is redrawn.</summary>
        protected virtual void OnItemsChanged() => Invalidate();
    }
}
