using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.Positions;

namespace Mobile.Droid.miriNex.Views.Chart.Trades
{
    /// <summary>
    /// The positions and orders drawn at their prices on the main panel. TopItem is the one drawn
    /// over the others; choosing another raises TopItemChanged, so a two-way binding passes it on. Each position's,
    /// order's and price alert's line lies across the layer at its price on the panel's price axis: its Bounds, where a
    /// touch on the panel picks it.
    /// </summary>
    [Register("mirinex.ChartPriceScrollableCollectionView")]
    public class ChartPriceScrollableCollectionView : ChartItemsView<IChartPriceScrollableViewModel>, IPriceTransformationChangedListener
    {
        private IChartPriceScrollableViewModel _topItem;
        private IPanelContext _panelContext;

        public ChartPriceScrollableCollectionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler TopItemChanged;

        public IChartPriceScrollableViewModel TopItem
        {
            get => _topItem;
            set
            {
                if (ReferenceEquals(_topItem, value))
                {
                    return;
                }

                _topItem = value;
                Invalidate();
                TopItemChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The panel whose price axis places the lines.</summary>
        public IPanelContext PanelContext
        {
            get => _panelContext;
            set
            {
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this);
                PlaceLines();
            }
        }

        public void OnYTransformationChanged() => PlaceLines();

        protected override void OnItemsChanged()
        {
            base.OnItemsChanged();
            PlaceLines();
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            PlaceLines();
        }

        private void PlaceLines()
        {
            var transformation = _panelContext?.YTransformation;
            if (transformation == null || ItemsSource == null)
            {
                return;
            }

            foreach (var item in ItemsSource)
            {
                double? price = item switch
                {
                    IChartPositionViewModel position => position.EntryPrice?.Price,
                    IChartPendingOrderViewModel order => order.EntryPrice?.Price,
                    IChartPriceAlertViewModel alert => alert.Price,
                    _ => null
                };
                if (price != null)
                {
                    item.Bounds = Bounds.CreateByCoordinateAndSize(0, transformation.GetPixelByPrice(price.Value), Width, 1);
                }
            }
        }
    }
}
