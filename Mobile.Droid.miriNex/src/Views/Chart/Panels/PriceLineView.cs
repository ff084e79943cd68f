using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.Droid.miriNex.Views.Chart.Panels
{
    /// <summary>
    /// A horizontal line at a price across the main panel (the bid or the ask line), placed through
    /// the panel's Y transformation; no price, no line.
    /// </summary>
    [Register("mirinex.PriceLineView")]
    public class PriceLineView : View
    {
        private double? _price;
        private LineParameters _lineParameters;
        private IPanelContext _panelContext;
        private Color _backgroundColor;

        public PriceLineView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public double? Price
        {
            get => _price;
            set
            {
                _price = value;
                Invalidate();
            }
        }

        public LineParameters LineParameters
        {
            get => _lineParameters;
            set
            {
                _lineParameters = value;
                Invalidate();
            }
        }

        public IPanelContext PanelContext
        {
            get => _panelContext;
            set
            {
                _panelContext = value;
                Invalidate();
            }
        }

        /// <summary>The chart's background, behind the price label at the end of the line.</summary>
        public Color BackgroundColor
        {
            get => _backgroundColor;
            set
            {
                _backgroundColor = value;
                Invalidate();
            }
        }

        /// <summary>The line's y in pixels, null while there is no price or panel.</summary>
        public double? LineY => Price.HasValue && PanelContext?.YTransformation != null
            ? PanelContext.YTransformation.GetPixelByPrice(Price.Value)
            : null;
    }
}
