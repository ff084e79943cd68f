using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Chart;

namespace Mobile.Droid.miriNex.Views.Chart.Trades
{
    /// <summary>
    /// The positions and orders drawn at their prices on the main panel. TopItem is the one drawn
    /// over the others; choosing another raises TopItemChanged, so a two-way binding passes it on.
    /// </summary>
    [Register("mirinex.ChartPriceScrollableCollectionView")]
    public class ChartPriceScrollableCollectionView : ChartItemsView<IChartPriceScrollableViewModel>
    {
        private IChartPriceScrollableViewModel _topItem;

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
    }
}
