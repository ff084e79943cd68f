/*
 * Draws a closed deal as a vertical stack of eight TextViews created in code, with no layout file.
 * FillViewWithValues copies the closing card's values into the lines and colours the profit and
 * pips lines by sign. AdjustTextSizes then shrinks any line too wide for the view. It compares
 * against Width, so it has to run after the text is filled and after layout has given the view a
 * width. Before layout it returns without changing anything.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing
{
    /// <summary>
    /// The picture of a closed deal that is shared: the broker, the symbol, the direction and volume,
    /// the net profit, the pips, the duration and the fees, one line each. It is laid out off-screen.
    /// </summary>
    public class SharedDealView : LinearLayout
    {
        /// <summary>
        /// Each field holds one line, created once in the constructor and only rewritten
        /// afterwards.
        /// </summary>
        private readonly TextView _brokerName;
        private readonly TextView _symbolName;
        private readonly TextView _symbolDescription;
        private readonly TextView _direction;
        private readonly TextView _netPnl;
        private readonly TextView _pips;
        private readonly TextView _duration;
        private readonly TextView _fees;

        public SharedDealView(Context context) : base(context)
        {
            // The order of the AddLine calls below sets the order of the lines from top to bottom.
            // The numbers are each line's starting text size.
            Orientation = Orientation.Vertical;
            _brokerName = AddLine(40f);
            _symbolName = AddLine(96f);
            _symbolDescription = AddLine(40f);
            _direction = AddLine(48f);
            _netPnl = AddLine(120f);
            _pips = AddLine(48f);
            _duration = AddLine(40f);
            _fees = AddLine(40f);
        }

        public void FillViewWithValues(IDealDetailsClosingDealMapCardViewModel viewModel)
        {
            // A missing broker title gives a null broker line rather than an exception. The view
            // model itself must not be null.
            _brokerName.Text = viewModel.BrokerTitleViewModel?.BrokerName;
            _symbolName.Text = viewModel.SymbolName;
            _symbolDescription.Text = viewModel.SymbolDescription;
            // The join is trimmed, so an empty direction or unit leaves no space at either end.
            _direction.Text = $"{viewModel.TradingDirection} {viewModel.Volume} {viewModel.VolumeUnit}".Trim();
            _netPnl.Text = $"{viewModel.NetPnl} {viewModel.NetPnlCurrency}".Trim();
            // A true flag gives the theme's materialBid colour; false gives materialAsk.
            _netPnl.SetTextColor(SignColor(viewModel.IsNetPnlPositive));
            _pips.Text = viewModel.Pips;
            _pips.SetTextColor(SignColor(viewModel.IsPipsPositive));
            _duration.Text = viewModel.Duration;
            _fees.Text = $"{viewModel.Fees} {viewModel.FeesCurrency}".Trim();
        }

        /// <summary>Shrinks each line whose text is wider than the view until it fits.</summary>
        public void AdjustTextSizes()
        {
            // Before layout, Width is 0, so there is nothing to measure against.
            if (Width <= 0)
            {
                return;
            }

            for (var i = 0; i < ChildCount; i++)
            {
                // Non-TextView children and empty lines are skipped.
                if (GetChildAt(i) is TextView textView && !string.IsNullOrEmpty(textView.Text))
                {
                    // The Paint is given only the view's current text size. The measured width is
                    // then compared with the view's own width.
                    var textWidth = new Paint { TextSize = textView.TextSize }.MeasureText(textView.Text);
                    if (textWidth > Width)
                    {
                        // The size is scaled by the ratio of the widths. For example, with Width
                        // 1000 and a measured width of 1250, the size is multiplied by 0.8.
                        textView.TextSize *= Width / textWidth;
                    }
                }
            }
        }

        /// <summary>
        /// GetMaterialColor reads the colour from a theme attribute, so the shades follow the
        /// current theme.
        /// </summary>
        private Color SignColor(bool isPositive) =>
            this.GetMaterialColor(isPositive ? Resource.Attribute.materialBid : Resource.Attribute.materialAsk);

        private TextView AddLine(float textSize)
        {
            var textView = new TextView(Context) { TextSize = textSize };
            // Each line fills the view's width, which is what AdjustTextSizes measures against.
            AddView(textView, new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
            return textView;
        }
    }
}
