/*
 * Binds the market depth screen: a title, a text shown while there are no levels, and a list with
 * one MarketDepthItemViewHolder row per level. The list and the empty text both read from the same
 * CollectionViewModel. Each row shows the bid and ask prices through GetFormattedPrice and the
 * volumes as plain text.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth
{
    /// <summary>Market depth: a row per level, its bid price and volume and its ask price and volume.</summary>
    public class MarketDepthPageView : BaseFullScreenFragment<IMarketDepthPageViewModel>
    {
        protected override int LayoutId => Resource.Layout.market_depth;

        /// <summary>
        /// Runs FindViewById on every access.
        /// </summary>
        private DecoratedRecyclerView LevelsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.MarketDepthRecyclerView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IMarketDepthPageViewModel>, IMarketDepthPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            LevelsRecyclerView.SetViewHolderCreator((itemView, context) => new MarketDepthItemViewHolder(itemView, context));
            // The empty text and the list both come from CollectionViewModel. The list items come
            // from its UIThreadCollection, and IsEmpty decides whether the empty text shows.
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.MarketDepthTitleTextView), vm => vm.Title)
                      .BindVisibility(FindViewById<TextView>(Resource.Id.MarketDepthEmptyTextView), vm => vm.CollectionViewModel.IsEmpty)
                      .BindItemsSource(LevelsRecyclerView, vm => vm.CollectionViewModel.UIThreadCollection);
        }
    }

    /// <summary>A market depth level: bid price and volume, ask price and volume.</summary>
    public class MarketDepthItemViewHolder : BaseRecyclerViewHolder<IMarketDepthItemViewModel>
    {
        public MarketDepthItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IMarketDepthItemViewModel>, IMarketDepthItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // A null price gives null text through ?., so a side with no price shows blank.
            // Volumes are bound as plain text.
            bindingSet.BindOneWay(FindViewById<TextView>(Resource.Id.MarketDepthBidPriceTextView), (v, q) => v.Text = q?.GetFormattedPrice(), vm => vm.BidViewModel.Price)
                      .BindText(FindViewById<TextView>(Resource.Id.MarketDepthBidVolumeTextView), vm => vm.BidViewModel.Volume)
                      .BindOneWay(FindViewById<TextView>(Resource.Id.MarketDepthAskPriceTextView), (v, q) => v.Text = q?.GetFormattedPrice(), vm => vm.AskViewModel.Price)
                      .BindText(FindViewById<TextView>(Resource.Id.MarketDepthAskVolumeTextView), vm => vm.AskViewModel.Volume);
        }
    }
}
