/*
 * Builds the symbol overview screen and its Overview tab. SymbolOverviewView watches the view
 * model's SymbolContext; on each change it disposes the previous market depth card and has the
 * container's factory make a new one. It keeps that card in a field that the depth button's click
 * handler reads. SymbolOverviewMainTabViewBase binds the cards shared by both trading modes, and
 * the regular and quick trade subclasses call it first before binding the header quotes and buy
 * and sell buttons to their own view model shapes. Each list's row holder is set on its recycler
 * view before its items are bound.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Container;
using Core.Tools.Application;
using Mobile.Domain.Context;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// A symbol's overview: its Overview, Positions, Orders, Alerts and History tabs (the selected tab's toolbar items
    /// above them: the history filter, aggregate positions), and the symbol's market depth
    /// card (its page opens from the button), which the view makes for the overview's symbol.
    /// </summary>
    public class SymbolOverviewView : BaseFullScreenTabbedFragment<ISymbolOverviewViewModel>
    {
        /// <summary>
        /// Card for the current symbol context, or null when there is none; ShowMarketDepthCard
        /// replaces it and the button's click handler reads it.
        /// </summary>
        private ISymbolOverviewMarketDepthCardViewModel _marketDepthCard;

        protected override int LayoutId => Resource.Layout.symbol_overview;

        private Button MarketDepthButton => FindViewById<Button>(Resource.Id.SymbolOverviewMarketDepthButton);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // The handler is attached once and reads the field at click time, so it always acts on
            // the latest card; when the field is null the click does nothing.
            MarketDepthButton.Click += (sender, args) => _marketDepthCard?.NavigateToMarketDepthPageCommand.Execute();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            MarketDepthButton.Text = MobileStrings.DepthOfMarket;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ISymbolOverviewViewModel>, ISymbolOverviewViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // ShowMarketDepthCard runs with each SymbolContext value the binding delivers, so the
            // card and the button follow the symbol being shown.
            bindingSet.BindOneWayNullifyOnDispose(this, (v, context) => v.ShowMarketDepthCard(context), vm => vm.SymbolContext);
        }

        /// <summary>
        /// Swaps the market depth card for a new symbol context. The old card is disposed when it
        /// implements IDisposable, a new card or null is stored, and the depth button is shown or
        /// hidden to match.
        /// </summary>
        private void ShowMarketDepthCard(ISymbolContext symbolContext)
        {
            (_marketDepthCard as System.IDisposable)?.Dispose();
            // A null context or a context whose Value is null stores no card; otherwise the
            // factory is resolved from the container on each call and makes a card for this
            // context.
            _marketDepthCard = symbolContext?.Value == null
                ? null
                : Resolver.Instance.Resolve<IFactory<ISymbolContext, ISymbolOverviewMarketDepthCardViewModel>>().Create(symbolContext);
            // The button is visible only when a card exists and its IsEnabledForSymbol is true; a
            // null card falls back to false, and that flag is turned into a visibility by
            // ToViewState.
            MarketDepthButton.Visibility = (_marketDepthCard?.IsEnabledForSymbol ?? false).ToViewState();
        }
    }

    /// <summary>
    /// The Overview tab: the symbol's quotes with buy and sell, and its cards: chart (opens the full-screen chart),
    /// sentiment, news, description, Autochartist, details, trade statistics, market hours and leverage.
    /// </summary>
    public abstract class SymbolOverviewMainTabViewBase<TViewModel> : TabFragment<TViewModel> where TViewModel : ISymbolOverviewMainTabViewModelBase
    {
        protected override int LayoutId => Resource.Layout.symbol_overview_main_tab;

        /// <summary>
        /// Shorthand for a TextView lookup by id, used so that several bindings can target the same
        /// view without a property each.
        /// </summary>
        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The details card's property list gets its row holder before BindItemsSource below,
            // so its rows are made as SymbolPropertyViewHolder.
            var properties = FindViewById<Controls.RecyclerView.DecoratedRecyclerView>(Resource.Id.SymbolOverviewPropertiesRecyclerView);
            properties.SetViewHolderCreator((itemView, context) => new SymbolPropertyViewHolder(itemView, context));
            // The chart card is cast to IEmbeddedChartViewModel for its full-screen command, its
            // top buttons and its chart. The sentiment text has three bindings. BuyPercentage and
            // SellPercentage both call ShowSentiment, which ignores the value passed in and reads
            // both shares from DataContext, so a change to either redraws the whole line. The
            // third binding hides the text only when Visibility is Gone. The description WebView
            // loads a null HTML value as an empty page.
            bindingSet.BindClick(FindViewById<Button>(Resource.Id.SymbolOverviewChartButton), vm => ((IEmbeddedChartViewModel)vm.SymbolOverviewChartCardViewModel).ShowFullScreenChartCommand)
                      .BindDataContext(FindViewById<Chart.EmbeddedChartTopButtonsView>(Resource.Id.SymbolOverviewChartTopButtons), vm => (IEmbeddedChartViewModel)vm.SymbolOverviewChartCardViewModel)
                      .BindDataContext(FindViewById<Chart.EmbeddedChartView>(Resource.Id.SymbolOverviewEmbeddedChart), vm => ((IEmbeddedChartViewModel)vm.SymbolOverviewChartCardViewModel).ChartViewModel)
                      .BindOneWay(Text(Resource.Id.SymbolOverviewSentimentTextView), (v, buy) => ShowSentiment(v), vm => vm.SymbolOverviewSentimentsCardViewModel.BuyPercentage)
                      .BindOneWay(Text(Resource.Id.SymbolOverviewSentimentTextView), (v, sell) => ShowSentiment(v), vm => vm.SymbolOverviewSentimentsCardViewModel.SellPercentage)
                      .BindOneWay(Text(Resource.Id.SymbolOverviewSentimentTextView), (v, visibility) => v.Visibility = (visibility != SymbolSentimentVisibility.Gone).ToViewState(), vm => vm.SymbolOverviewSentimentsCardViewModel.Visibility)
                      .BindVisibility(Text(Resource.Id.SymbolOverviewNewsTextView), vm => vm.SymbolOverviewNewsCardViewModel.IsVisible)
                      .BindText(Text(Resource.Id.SymbolOverviewNewsTextView), vm => vm.SymbolOverviewNewsCardViewModel.MainNewsInfoViewModel.Name)
                      .BindClick(Text(Resource.Id.SymbolOverviewNewsTextView), vm => vm.SymbolOverviewNewsCardViewModel.ShowDetailsCommand)
                      .BindClick(FindViewById<Button>(Resource.Id.SymbolOverviewMoreNewsButton), vm => vm.SymbolOverviewNewsCardViewModel.MoreEventsCommand)
                      .BindOneWay(FindViewById<Android.Webkit.WebView>(Resource.Id.SymbolOverviewDescriptionWebView),
                          (v, html) => v.LoadData(html ?? string.Empty, "text/html", "utf-8"), vm => vm.SymbolOverviewSymbolDescriptionCardViewModel.DescriptionHtml)
                      .BindVisibility(FindViewById<View>(Resource.Id.SymbolOverviewDescriptionWebView), vm => vm.SymbolOverviewSymbolDescriptionCardViewModel.IsVisible)
                      .BindVisibility(FindViewById<Button>(Resource.Id.SymbolOverviewAutochartistButton), vm => vm.SymbolOverviewAutochartistsCardViewModel.IsVisible)
                      .BindText(FindViewById<Button>(Resource.Id.SymbolOverviewAutochartistButton), vm => vm.SymbolOverviewAutochartistsCardViewModel.SelectedAutochartistAndCountString)
                      .BindClick(FindViewById<Button>(Resource.Id.SymbolOverviewAutochartistButton), vm => vm.SymbolOverviewAutochartistsCardViewModel.ShowDetailsCommand)
                      .BindText(Text(Resource.Id.SymbolOverviewDetailsTextView), vm => vm.SymbolOverviewDetailsCardViewModel.SymbolDescription)
                      .BindItemsSource(properties, vm => vm.SymbolOverviewDetailsCardViewModel.PropertiesBlock);
            // The remaining cards are bound into the same binding set by a separate method.
            BindStatisticsHoursAndLeverageCards(bindingSet);
        }

        /// <summary>
        /// The trade statistics card (each figure's title and value), the market hours card (its sessions, the holidays of the
        /// coming days and a future's last trade and expiration dates) and the leverage card (each tier's leverage and volume).
        /// </summary>
        private void BindStatisticsHoursAndLeverageCards(BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            // Use gives each list its row holder along with the item properties a row shows: two
            // for statistics and tiers, one for sessions and holidays.
            var statistics = FindViewById<Controls.RecyclerView.DecoratedRecyclerView>(Resource.Id.SymbolOverviewTradeStatisticsRecyclerView);
            var sessions = FindViewById<Controls.RecyclerView.DecoratedRecyclerView>(Resource.Id.SymbolOverviewSessionsRecyclerView);
            var holidays = FindViewById<Controls.RecyclerView.DecoratedRecyclerView>(Resource.Id.SymbolOverviewHolidaysRecyclerView);
            var tiers = FindViewById<Controls.RecyclerView.DecoratedRecyclerView>(Resource.Id.SymbolOverviewLeverageRecyclerView);
            TextRowViewHolder<IServerTradeStatisticItemViewModel>.Use(statistics, item => item.Title, item => item.Value);
            TextRowViewHolder<ISymbolTradingIntervalViewModel>.Use(sessions, item => item.Comment);
            TextRowViewHolder<ISymbolHolidayViewModel>.Use(holidays, item => item.Name);
            TextRowViewHolder<ISymbolDynamicLeverageTierViewModel>.Use(tiers, item => item.Leverage, item => item.Volume);
            // TradeSessions and HasHolidays are read through a cast to the concrete
            // SymbolOverviewMarketHoursCardViewModel, while Holidays and the two dates come
            // through the interface. Each date row is drawn by ShowDate.
            bindingSet.BindItemsSource(statistics, vm => vm.SymbolOverviewTradeStatisticsCardViewModel.Items)
                      .BindVisibility(FindViewById<View>(Resource.Id.SymbolOverviewMarketHoursCard), vm => vm.SymbolOverviewMarketHoursCardViewModel.IsVisible)
                      .BindItemsSource(sessions, vm => ((SymbolOverviewMarketHoursCardViewModel)vm.SymbolOverviewMarketHoursCardViewModel).TradeSessions)
                      .BindVisibility(Text(Resource.Id.SymbolOverviewHolidaysTitle), vm => ((SymbolOverviewMarketHoursCardViewModel)vm.SymbolOverviewMarketHoursCardViewModel).HasHolidays)
                      .BindItemsSource(holidays, vm => vm.SymbolOverviewMarketHoursCardViewModel.Holidays)
                      .BindOneWay(Text(Resource.Id.SymbolOverviewLastTradeDateTextView), (v, date) => ShowDate(v, date), vm => vm.SymbolOverviewMarketHoursCardViewModel.LastTradeDate)
                      .BindOneWay(Text(Resource.Id.SymbolOverviewExpirationDateTextView), (v, date) => ShowDate(v, date), vm => vm.SymbolOverviewMarketHoursCardViewModel.ExpirationDate)
                      .BindVisibility(FindViewById<View>(Resource.Id.SymbolOverviewLeverageCard), vm => vm.SymbolOverviewLeverageCardViewModel.IsVisible)
                      .BindItemsSource(tiers, vm => vm.SymbolOverviewLeverageCardViewModel.Tiers);
        }

        /// <summary>
        /// Fills a date row from a title and value pair, or clears and hides it when the value
        /// model is null.
        /// </summary>
        private static void ShowDate(TextView view, ISymbolFuturesSettingsValueViewModel date)
        {
            // For example, a Title "Last trade" with Value X gives "Last trade: X".
            view.Text = date == null ? null : $"{date.Title}: {date.Value}";
            view.Visibility = (date != null).ToViewState();
        }

        /// <summary>The sentiment card: the buy and the sell share, each as the card gives it.</summary>
        private void ShowSentiment(TextView view)
        {
            // Both shares come from the current DataContext, so the text is null before a view
            // model is attached; for example, shares 62 and 38 give "62% / 38%".
            var card = DataContext?.SymbolOverviewSentimentsCardViewModel;
            view.Text = card == null ? null : card.BuyPercentage + "% / " + card.SellPercentage + "%";
        }
    }

    /// <summary>The Overview tab of regular trading: the header's quotes, buy and sell open create order.</summary>
    public class SymbolOverviewRegularTradeMainTabView : SymbolOverviewMainTabViewBase<ISymbolOverviewRegularTradeMainTabViewModel>
    {
        /// <summary>
        /// Regular trading reads the name, bid and ask through a cast to
        /// SymbolTradeHeaderViewModel. Sell and buy come through a cast to
        /// SymbolRegularTradeViewModel, and the base bindings are added first.
        /// </summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ISymbolOverviewRegularTradeMainTabViewModel>, ISymbolOverviewRegularTradeMainTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.SymbolOverviewNameTextView), vm => ((SymbolTradeHeaderViewModel)vm.SymbolOverviewMainCardViewModel.SymbolTradeHeaderViewModel).InfoViewModel.Name)
                      .BindOneWay(FindViewById<TextView>(Resource.Id.SymbolOverviewBidTextView), (v, q) => v.Text = q?.GetFormattedPrice(), vm => ((SymbolTradeHeaderViewModel)vm.SymbolOverviewMainCardViewModel.SymbolTradeHeaderViewModel).InfoViewModel.Bid)
                      .BindOneWay(FindViewById<TextView>(Resource.Id.SymbolOverviewAskTextView), (v, q) => v.Text = q?.GetFormattedPrice(), vm => ((SymbolTradeHeaderViewModel)vm.SymbolOverviewMainCardViewModel.SymbolTradeHeaderViewModel).InfoViewModel.Ask)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.SymbolOverviewSellButton), vm => ((SymbolRegularTradeViewModel)vm.SymbolOverviewMainCardViewModel.TradeViewModel).SellCommand)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.SymbolOverviewBuyButton), vm => ((SymbolRegularTradeViewModel)vm.SymbolOverviewMainCardViewModel.TradeViewModel).BuyCommand);
        }
    }

    /// <summary>The Overview tab of quick trading: the quotes, and buy and sell at once.</summary>
    public class SymbolOverviewQuickTradeMainTabView : SymbolOverviewMainTabViewBase<ISymbolOverviewQuickTradeMainTabViewModel>
    {
        /// <summary>
        /// Quick trading takes the name from the header but takes bid and ask from the trade view
        /// model's QuotesViewModel. Its sell and buy buttons run the single-tap commands.
        /// </summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ISymbolOverviewQuickTradeMainTabViewModel>, ISymbolOverviewQuickTradeMainTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.SymbolOverviewNameTextView), vm => ((SymbolTradeHeaderViewModel)vm.SymbolOverviewMainCardViewModel.SymbolTradeHeaderViewModel).InfoViewModel.Name)
                      .BindOneWay(FindViewById<TextView>(Resource.Id.SymbolOverviewBidTextView), (v, q) => v.Text = q?.GetFormattedPrice(), vm => vm.SymbolOverviewMainCardViewModel.TradeViewModel.QuotesViewModel.Bid)
                      .BindOneWay(FindViewById<TextView>(Resource.Id.SymbolOverviewAskTextView), (v, q) => v.Text = q?.GetFormattedPrice(), vm => vm.SymbolOverviewMainCardViewModel.TradeViewModel.QuotesViewModel.Ask)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.SymbolOverviewSellButton), vm => vm.SymbolOverviewMainCardViewModel.TradeViewModel.SellSingleTapCommand)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.SymbolOverviewBuyButton), vm => vm.SymbolOverviewMainCardViewModel.TradeViewModel.BuySingleTapCommand);
        }
    }

    /// <summary>A row of the details card: the property's name and value.</summary>
    public class SymbolPropertyViewHolder : BaseRecyclerViewHolder<ISymbolPropertyViewModel>
    {
        /// <summary>
        /// Passes the row view and binding context straight to the base holder.
        /// </summary>
        public SymbolPropertyViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ISymbolPropertyViewModel>, ISymbolPropertyViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Header and value are both read through their Value, so each row shows the current
            // value of those sources.
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.SymbolPropertyHeaderTextView), vm => vm.Header.Value)
                      .BindText(FindViewById<TextView>(Resource.Id.SymbolPropertyValueTextView), vm => vm.ValueSource.Value);
        }
    }
}
