/*
 * Binds a deal's details screen in three stages. CreateBindings binds the plain cards,
 * BindClosingCard binds the closing deal card, and BindOffsetLists binds the two offset sections,
 * all on one binding set. Several texts join two or three view model values and then trim the
 * result, so a missing part leaves no stray space at either end. BindOffsetLists is internal and
 * static, and it takes the root view and an expression for the info card instead of this
 * fragment's members. ShowOffsets hides a section, sets its title and sets its items in one step.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;
using Mobile.ViewModels.DealDetails.Info;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    /// <summary>
    /// A deal's details: symbol and direction, size, prices (each with the other side's price at that moment), times,
    /// results and the deal's identity; a closing deal's card (direction and volume, net P&amp;L, pips, duration, fees and
    /// its chart's time frame, bars and entry and exit points), and the deals that it closed and that closed it.
    /// </summary>
    public class DealDetailsView : BaseFullScreenFragment<IDealDetailsViewModel>
    {
        protected override int LayoutId => Resource.Layout.deal_details;

        /// <summary>
        /// A shorthand that runs FindViewById again on each call.
        /// </summary>
        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IDealDetailsViewModel>, IDealDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Each price line shows the price and the opposite side's price. For example,
            // EntryPrice "1.1050" with a null OppositeEntryPrice gives "1.1050 ", which trims to
            // "1.1050". A null price card gives null text.
            bindingSet.BindText(Text(Resource.Id.DealDetailsTitleTextView), vm => vm.Title)
                      .BindVisibility(FindViewById<View>(Resource.Id.DealDetailsProgressBar), vm => vm.IsLoading)
                      .BindText(Text(Resource.Id.DealDetailsSymbolTextView), vm => vm.SymbolCardViewModel.SymbolName)
                      .BindText(Text(Resource.Id.DealDetailsDirectionTextView), vm => vm.SymbolCardViewModel.OpeningDirection)
                      .BindText(Text(Resource.Id.DealDetailsFilledSizeTextView), vm => vm.VolumeCardViewModel.FilledSizeValue)
                      .BindOneWay(Text(Resource.Id.DealDetailsEntryPriceTextView), (v, card) => v.Text = card == null ? null : $"{card.EntryPrice} {card.OppositeEntryPrice}".Trim(),
                                  vm => vm.PriceCardViewModel)
                      .BindOneWay(Text(Resource.Id.DealDetailsClosingPriceTextView), (v, card) => v.Text = card == null ? null : $"{card.ClosingPrice} {card.OppositeClosingPrice}".Trim(),
                                  vm => vm.PriceCardViewModel)
                      .BindText(Text(Resource.Id.DealDetailsOpeningTimeTextView), vm => vm.TimeCardViewModel.OpeningTime)
                      .BindText(Text(Resource.Id.DealDetailsClosingTimeTextView), vm => vm.TimeCardViewModel.ClosingTime)
                      .BindText(Text(Resource.Id.DealDetailsGrossPnLTextView), vm => vm.ResultsAndFeeCardViewModel.GrossRealizedPnL)
                      .BindText(Text(Resource.Id.DealDetailsNetPnLTextView), vm => vm.ResultsAndFeeCardViewModel.NetRealizedPnL)
                      .BindText(Text(Resource.Id.DealDetailsIdTextView), vm => vm.InfoCardViewModel.DealID)
                      .BindText(Text(Resource.Id.DealDetailsStatusTextView), vm => vm.InfoCardViewModel.StatusString);
            // Both helpers add to the same binding set after the plain card bindings above.
            BindClosingCard(bindingSet);
            // The info card is passed as an expression on this page's view model, which is the
            // form BindOffsetLists expects from any caller.
            BindOffsetLists(bindingSet, view, vm => vm.InfoCardViewModel);
        }

        private void BindClosingCard(BindingDescriptionSet<BaseFragment<IDealDetailsViewModel>, IDealDetailsViewModel> bindingSet)
        {
            // The card is Gone while ClosingDealCardViewModel is null. Some lines are bound to one
            // property but also read others through ClosingCard when that property changes. The
            // direction line is bound to Volume and also reads TradingDirection and VolumeUnit, so
            // those two alone do not refresh it. The chart line ignores the IsDataLoaded value it
            // receives and rebuilds the whole text from the chart.
            bindingSet.BindOneWay(FindViewById<View>(Resource.Id.DealDetailsClosingCard), (v, card) => v.Visibility = card == null ? ViewStates.Gone : ViewStates.Visible,
                          vm => vm.ClosingDealCardViewModel)
                      .BindOneWay(Text(Resource.Id.DealDetailsClosingCardDirectionTextView), (v, volume) => v.Text = $"{ClosingCard?.TradingDirection} {volume} {ClosingCard?.VolumeUnit}".Trim(),
                          vm => vm.ClosingDealCardViewModel.Volume)
                      .BindOneWay(Text(Resource.Id.DealDetailsClosingCardNetPnlTextView), (v, pnl) => v.Text = $"{pnl} {ClosingCard?.NetPnlCurrency}".Trim(),
                          vm => vm.ClosingDealCardViewModel.NetPnl)
                      .BindText(Text(Resource.Id.DealDetailsClosingCardPipsTextView), vm => vm.ClosingDealCardViewModel.Pips)
                      .BindText(Text(Resource.Id.DealDetailsClosingCardDurationTextView), vm => vm.ClosingDealCardViewModel.Duration)
                      .BindOneWay(Text(Resource.Id.DealDetailsClosingCardFeesTextView), (v, fees) => v.Text = $"{fees} {ClosingCard?.FeesCurrency}".Trim(),
                          vm => vm.ClosingDealCardViewModel.Fees)
                      .BindOneWay(Text(Resource.Id.DealDetailsClosingCardChartTextView), (v, loaded) => v.Text = ChartText(ClosingCard?.ChartViewModel),
                          vm => vm.ClosingDealCardViewModel.ChartViewModel.IsDataLoaded);
        }

        /// <summary>
        /// Reads the fragment's current data context at the moment it is called, and is null when
        /// there is none.
        /// </summary>
        private IDealDetailsClosingDealMapCardViewModel ClosingCard => DataContext?.ClosingDealCardViewModel;

        /// <summary>The chart's time frame and bars, then each point where the position was opened and closed.</summary>
        private static string ChartText(IClosingDealChartViewModel chart) =>
            chart?.TimeFrameDisplayName == null ? null
                : $"{chart.TimeFrameDisplayName}: {chart.TrendBarsCount} bars" + string.Concat((chart.Points ?? new()).Select(p => $", {p.TradeSide} {p.PriceDisplayName} at {p.Time:HH:mm}"));

        /// <summary>
        /// The info card's deals that this deal closed and that closed it, each list where the card offers it and has deals; a
        /// row's Details opens that deal's details. The copy deal page shows its card's lists the same way.
        /// </summary>
        internal static void BindOffsetLists<TSource>(BindingDescriptionSet<BaseFragment<TSource>, TSource> bindingSet, View view,
            Expression<Func<TSource, IDealDetailsInfoCardViewModel>> infoCard)
        {
            // Both lists are looked up on the view passed in, not through this fragment, so the
            // method depends only on its arguments.
            var closing = view.FindViewById<DecoratedRecyclerView>(Resource.Id.DealDetailsClosingDealsRecyclerView);
            var closedBy = view.FindViewById<DecoratedRecyclerView>(Resource.Id.DealDetailsClosedByDealsRecyclerView);
            // Each row shows its offset's Id and a button with the fixed text "Details" that runs
            // OpenCommand.
            TextRowViewHolder<IDealOffsetViewModel>.Use(closing, offset => offset.Id, command: offset => offset.OpenCommand, buttonText: "Details");
            TextRowViewHolder<IDealOffsetViewModel>.Use(closedBy, offset => offset.Id, command: offset => offset.OpenCommand, buttonText: "Details");
            // A section gets its collection only when the card's matching flag is true. A null
            // card or a false flag passes null, and ShowOffsets then hides the section and clears
            // its title and items. Both sections follow the same info card expression.
            bindingSet.BindOneWay(view.FindViewById<View>(Resource.Id.DealDetailsClosingDealsSection),
                          (v, card) => ShowOffsets(v, view.FindViewById<TextView>(Resource.Id.DealDetailsClosingDealsTitleTextView), closing,
                              card?.AreClosingDealsVisible == true ? card.ClosingDealsViewModel : null), infoCard)
                      .BindOneWay(view.FindViewById<View>(Resource.Id.DealDetailsClosedByDealsSection),
                          (v, card) => ShowOffsets(v, view.FindViewById<TextView>(Resource.Id.DealDetailsClosedByDealsTitleTextView), closedBy,
                              card?.AreClosedByDealsVisible == true ? card.ClosedByDealsViewModel : null), infoCard);
        }

        private static void ShowOffsets(View section, TextView title, DecoratedRecyclerView list, IDealOffsetCollectionViewModel offsets)
        {
            // The property pattern is false for both null and an empty collection. A visible flag
            // with no deals still hides the section.
            section.Visibility = offsets is { IsEmpty: false } ? ViewStates.Visible : ViewStates.Gone;
            // The title and items are set even when the section is hidden, so a null collection
            // clears the list.
            title.Text = offsets?.Title;
            list.ItemsSource = offsets?.OffsetViewModels;
        }
    }
}
