/*
 * Drives the trade app's real Android fragments against faked view models inside the app started
 * by the shared fixture, then reads back what the views show and what they wrote or ran. Each test
 * builds fakes with Fake.Of, mounts a fragment with Show, and acts on it only on the UI thread
 * through Texts, Click and Type. Commands made by Command append their name to _ran, and Setter
 * records property writes in a dictionary, so the assertions compare the exact order of commands
 * and the last value written. Dispose removes every mounted fragment in one transaction so the
 * next test starts from the app's own screens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Widget;
using AndroidX.Fragment.App;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Traders;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.CreateOrder;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAdd;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.ModifyOrder;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.ModifyPosition;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlist;
using Mobile.Tests.Apps;
using Mobile.Tests.Droid;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Commands.Orders;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using Xunit;

namespace Mobile.Tests.Views.Trade
{
	/// <summary>
	/// The trade app's screens in the started app: each fragment, given its view model, shows the view model's
	/// values (list rows included), writes its inputs back, shows the form's errors on their fields, and runs the
	/// view model's commands from its buttons and rows.
	/// </summary>
	[Collection("Droid start")]
	public class TradeViewsTests : IDisposable
	{
		/// <summary>
		/// Shared across the "Droid start" collection, so the app is started once and every test
		/// runs on the same activity and container.
		/// </summary>
		private readonly DroidStartFixture _start;
		/// <summary>
		/// Names of executed commands in execution order. xUnit builds a new instance per test, so
		/// each test starts with an empty list and asserts the full sequence.
		/// </summary>
		private readonly List<string> _ran = new List<string>();
		/// <summary>
		/// Every fragment Show added, kept so Dispose can remove them all.
		/// </summary>
		private readonly List<Fragment> _shown = new List<Fragment>();

		public TradeViewsTests(DroidStartFixture start)
		{
			_start = start;
		}

		[Fact]
		public void TradeTabsListTheirRowsAndRunTheirCommands()
		{
			// Every later step needs the container and the top activity, so the test stops here
			// with a clear message instead of failing deep inside a view.
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");

			// Quote is cast to Quote? so the stored value matches the nullable property type the
			// view binds; the bid text is expected as "1.1012".
			var symbol = Fake.Of<IWatchlistSymbolWithSparkChartViewModel>(("SymbolName", "EURUSD"), ("Bid", (Quote?)new Quote(null, 1.1012m)),
				("Ask", (Quote?)new Quote(null, 1.1014m)), ("DailyDeviationText", "+0.12%"), ("BuyCommand", Command<INavigationCommand>("buy")),
				("SellCommand", Command<INavigationCommand>("sell")), ("ShowSymbolOverviewCommand", Command<INavigationCommand>("overview")));
			var addSymbols = Command<Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands.IAddSymbolsCommand>("add symbols");
			var watchlist = Show<WatchlistTabView>(Fake.Of<IWatchlistTabViewModel>(
				("WatchlistSymbolList", Fake.Of<IWatchlistSymbolListViewModel>(("Items", Rows<IWatchlistSymbolViewModelBase>(symbol)))),
				("HeaderViewModel", Fake.Of<IWatchlistHeaderViewModel>(("SelectedWatchlist", Fake.Of<IWatchlistViewModel>(("Name", "Majors"))),
					("AddSymbolsCommand", addSymbols))),
				("ActionButtonCommand", ActionButton("new order"))));
			// Texts returns the values in the order of the ids given, so this array lines up
			// header name, symbol name, bid, ask and change.
			Assert.Equal(new[] { "Majors", "EURUSD", "1.1012", "1.1014", "+0.12%" }, Texts(watchlist, Resource.Id.WatchlistNameTextView,
				Resource.Id.WatchlistSymbolNameTextView, Resource.Id.WatchlistSymbolBidTextView, Resource.Id.WatchlistSymbolAskTextView, Resource.Id.WatchlistSymbolChangeTextView));
			// The click order fixes the first four entries of _ran: buy, sell, add symbols, then
			// the watchlist's action button "new order".
			Click(watchlist, Resource.Id.WatchlistSymbolBuyButton, Resource.Id.WatchlistSymbolSellButton, Resource.Id.WatchlistAddSymbolsButton, Resource.Id.WatchlistActionButton);

			var position = Fake.Of<IPositionViewModel>(("SymbolName", "GBPUSD"), ("Side", TradeSide.Sell), ("NetProfit", "-3.20"),
				("FormattedSize", Value("10 000")), ("CloseSingleTapCommand", Command<IAsyncMobileCommand>("close position")),
				("ShowPositionDetailsCommand", Command<IMobileCommand>("modify position")));
			var positions = Show<PositionsTabView>(Fake.Of<IPositionsTabViewModel>(("Positions", Rows(position)), ("PositionsCount", 1),
				("ActionButtonCommand", ActionButton("new order"))));
			// The side enum is shown by its name and the count as "1", read from PositionsCount
			// rather than from the number of rows.
			Assert.Equal(new[] { "GBPUSD", "Sell", "10 000", "-3.20", "1" }, Texts(positions, Resource.Id.PositionSymbolTextView, Resource.Id.PositionSideTextView,
				Resource.Id.PositionSizeTextView, Resource.Id.PositionNetProfitTextView, Resource.Id.PositionsCountTextView));
			Click(positions, Resource.Id.PositionCloseButton);
			// A tap on the row, the parent of the symbol text view, runs
			// ShowPositionDetailsCommand, so "modify position" follows "close position" in _ran.
			_start.OnUIThread(() => ((Android.Views.View)positions.View.FindViewById(Resource.Id.PositionSymbolTextView).Parent).PerformClick());

			var order = Fake.Of<IOrderViewModel>(("SymbolName", "USDJPY"), ("TradeSideAndOrderType", new TradeSideAndOrderType(TradeSide.Buy, Mobile.Domain.Trade.OrderType.Limit)),
				("FormattedSize", Value("1 000")), ("CancelOrderSingleTapCommand", Command<ICancelPendingOrderSingleTapCommand>("cancel order")));
			var orders = Show<OrdersTabView>(Fake.Of<IOrdersTabViewModel>(("Items", Rows(order)), ("CancelAllCommand", Command<IMobileCommand>("cancel all")),
				("IsCancelAllVisible", true)));
			// The combined side and order type is expected as "Buy Limit".
			Assert.Equal(new[] { "USDJPY", "Buy Limit", "1 000" }, Texts(orders, Resource.Id.OrderSymbolTextView, Resource.Id.OrderTypeTextView, Resource.Id.OrderSizeTextView));
			Click(orders, Resource.Id.OrderCancelButton, Resource.Id.OrdersCancelAllButton);

			var deal = Fake.Of<IDealViewModel>(("SymbolName", "XAUUSD"), ("Side", TradeSide.Buy), ("NetPL", 12.5m), ("FormattedSize", Value("1")),
				("ClosingTime", Value("14.12.2026 05:00")));
			var history = Show<HistoryTabView>(Fake.Of<IHistoryTabViewModel>(("Items", Rows(deal)), ("FilterDescriptionString", "Last week")));
			// The decimal NetPL 12.5m is expected as "12.5"; the size is faked but not asserted.
			Assert.Equal(new[] { "Last week", "XAUUSD", "12.5", "14.12.2026 05:00" }, Texts(history, Resource.Id.HistoryFilterDescriptionTextView,
				Resource.Id.DealSymbolTextView, Resource.Id.DealNetPnLTextView, Resource.Id.DealClosingTimeTextView));

			// A null date checks that the row still binds and shows its other fields.
			var transaction = Fake.Of<ITransactionViewModel>(("AmountText", "+1 000.00"), ("ExternalNote", "Deposit"), ("Date", Value<DateTime?>(null)));
			var transactions = Show<TransactionsTabView>(Fake.Of<ITransactionsTabViewModel>(("Items", Rows(transaction)), ("DepositText", "1 000.00")));
			Assert.Equal(new[] { "1 000.00", "+1 000.00", "Deposit" }, Texts(transactions, Resource.Id.TransactionsDepositTextView,
				Resource.Id.TransactionAmountTextView, Resource.Id.TransactionNoteTextView));

			var alert = Fake.Of<IPriceAlertViewModel>(("SymbolName", "EURUSD"), ("ConditionString", "Bid >="), ("PriceString", "1.2000"),
				("CancelPriceAlertCommand", Command<IMobileCommand>("cancel alert")));
			var alerts = Show<PriceAlertsTabView>(Fake.Of<IPriceAlertsTabViewModel>(("ListViewModel", Fake.Of<IPriceAlertsListViewModel>(("Items", Rows(alert)))),
				("ActionButtonCommand", ActionButton("new alert"))));
			// The action button's text is its caption, so "new alert" is both the shown text and
			// the command name.
			Assert.Equal(new[] { "EURUSD", "Bid >=", "1.2000", "new alert" }, Texts(alerts, Resource.Id.PriceAlertSymbolTextView, Resource.Id.PriceAlertConditionTextView,
				Resource.Id.PriceAlertPriceTextView, Resource.Id.PriceAlertsActionButton));
			Click(alerts, Resource.Id.PriceAlertCancelButton, Resource.Id.PriceAlertsActionButton);

			// The positions tab's action button is never clicked, so "new order" appears only
			// once, from the watchlist.
			Assert.Equal(new[] { "buy", "sell", "add symbols", "new order", "close position", "modify position", "cancel order", "cancel all", "cancel alert", "new alert" }, _ran);
		}

		[Fact]
		public void FormsWriteTheirFieldsShowTheirErrorsAndRunTheirCommands()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");

			// Create order's market form: the volume typed reaches the size, its error shows on the field; SL pips and side go back.
			var written = new Dictionary<string, object>();
			// The Errors indexer answers "Too small" only for the "Value" key and null for any
			// other, so only the volume field should carry an error.
			var size = Fake.Of<ISizeValuesViewModel>(("Value", (decimal?)1000m), ("set_Value", Setter(written, "volume")),
				("Errors", Fake.Of<IErrors>(("Item", (Func<object[], object>)(args => Equals(args[0], "Value") ? "Too small" : null)))));
			// Only setters are faked: the test checks what the form writes, not what it shows for
			// stop loss.
			var stopLoss = Fake.Of<Mobile.ViewModels.Controls.Base.StopLoss.ISymbolStopLossViewModel>(("set_PipsValue", Setter(written, "stop loss")), ("set_IsEnabled", Setter(written, "stop loss on")));
			var place = Command<INavigationCommand>("place order");
			var market = Show<NewMarketOrderTabView>(Fake.Of<INewMarketOrderTabViewModel>(
				("SymbolQuotesViewModel", Fake.Of<IMobileSymbolQuotesViewModel>(("Bid", (Quote?)new Quote(null, 1.5m)))),
				("SizeWithExpectedMarginViewModel", Fake.Of<ISizeWithExpectedMarginViewModel>(("SizeViewModelWithDescription", Fake.Of<ISizeViewModelWithDescription>(
					("SizeViewModel", Fake.Of<ISizeViewModel>(("SizeValuesViewModel", size))))))),
				("StopLossViewModel", stopLoss), ("TradeSide", TradeSide.Sell), ("set_TradeSide", Setter(written, "side")),
				("CreateOrderButtonTitle", "Place order"), ("PlaceOrderCommand", place)));
			// The decimal 1000m is expected in the volume field as "1000", with no separators.
			Assert.Equal(new[] { "1.5", "1000", "Place order" }, Texts(market, Resource.Id.NewOrderBidTextView, Resource.Id.NewOrderVolumeEditText, Resource.Id.NewOrderPlaceButton));
			// The error is read from the EditText itself, showing the validation message reached
			// the field.
			Assert.Equal("Too small", _start.OnUIThread(() => market.View.FindViewById<EditText>(Resource.Id.NewOrderVolumeEditText).Error));
			Type(market, (Resource.Id.NewOrderVolumeEditText, "2500"), (Resource.Id.NewOrderStopLossPipsEditText, "15"));
			// The form starts on Sell; checking the buy box must write Buy through set_TradeSide.
			_start.OnUIThread(() => market.View.FindViewById<CheckBox>(Resource.Id.NewOrderBuyCheckBox).Checked = true);
			// Checking the stop-loss box writes true through set_IsEnabled.
			_start.OnUIThread(() => market.View.FindViewById<CheckBox>(Resource.Id.NewOrderStopLossCheckBox).Checked = true);
			// Placing happens after the typed values, so written holds them by the time the
			// command runs.
			Click(market, Resource.Id.NewOrderPlaceButton);
			// The typed text "2500" arrives as the decimal 2500m, so the binding converts text to
			// decimal on the way back.
			Assert.Equal(2500m, written["volume"]);
			Assert.Equal(15m, written["stop loss"]);
			Assert.Equal(true, written["stop loss on"]);
			Assert.Equal(TradeSide.Buy, written["side"]);

			// Modify position: the protect tab's stop-loss price, modify; the main tab's close.
			var protect = Show<ModifyPositionProtectTabView>(Fake.Of<IModifyPositionProtectTabViewModel>(("EntryPrice", 1.25m),
				("StopLossViewModel", Fake.Of<IModifyPositionStopLossViewModel>(("set_Price", Setter(written, "stop loss price")))),
				("TakeProfitViewModel", Fake.Of<IModifyPositionTakeProfitViewModel>()), ("ModifyCommand", Command<IMobileCommand>("protect"))));
			// The take-profit fake has no setters, so only the stop-loss price is checked as
			// written.
			Type(protect, (Resource.Id.ProtectStopLossPriceEditText, "1.2"));
			Click(protect, Resource.Id.ProtectModifyButton);
			Assert.Equal(1.2m, written["stop loss price"]);
			var main = Show<ModifyPositionMainTabView>(Fake.Of<IModifyPositionMainTabViewModel>(("ModifyMessage", "Close 1 000 of 2 000"),
				("CloseCommand", Command<IMobileCommand>("close"))));
			// The message text is passed through as given.
			Assert.Equal(new[] { "Close 1 000 of 2 000" }, Texts(main, Resource.Id.ModifyPositionMessageTextView));
			Click(main, Resource.Id.ModifyPositionCloseButton);

			// Modify a pending order: its entry price, modify and cancel.
			var modifyOrder = Show<ModifyPendingOrderView>(Fake.Of<IModifyPendingOrderViewModel>(("Title", "Modify order"),
				("EntryPriceViewModel", Fake.Of<IModifyOrderEntryPriceViewModel>(("set_Price", Setter(written, "entry price")))),
				("ModifyCommand", Command<IMobileCommand>("modify order")), ("CancelCommand", Command<IMobileCommand>("cancel order"))));
			Type(modifyOrder, (Resource.Id.ModifyOrderEntryPriceEditText, "1.0950"));
			// Modify is clicked before cancel, which sets their order in _ran.
			Click(modifyOrder, Resource.Id.ModifyOrderModifyButton, Resource.Id.ModifyOrderCancelButton);
			// Trailing zeros in "1.0950" do not change the decimal, so 1.0950m equals the value
			// written.
			Assert.Equal(1.0950m, written["entry price"]);

			// Create a price alert: its price, comment and create.
			var content = Fake.Of<ICreateNewAlertContentViewModel>(("SpotPrice", 1.2m), ("set_SpotPrice", Setter(written, "alert price")),
				("set_SpotPriceType", Setter(written, "price type")), ("set_ShowPopup", Setter(written, "popup")),
				("set_Comment", Setter(written, "comment")), ("CreateAlertCommand", Command<INavigationCommand>("create alert")),
				("SymbolSelectorViewModel", Fake.Of<ISymbolSelectorViewModelWithQuotes>(("SelectedSymbolQuotes", "1.1998 / 1.2000"))));
			var createAlert = Show<CreateNewAlertView>(Fake.Of<ICreateNewAlertViewModel>(("ContentViewModel", content)));
			// The price field shows SpotPrice 1.2m as "1.2".
			Assert.Equal(new[] { "1.1998 / 1.2000", "1.2" }, Texts(createAlert, Resource.Id.CreateAlertQuotesTextView, Resource.Id.CreateAlertPriceEditText));
			Type(createAlert, (Resource.Id.CreateAlertPriceEditText, "1.25"), (Resource.Id.CreateAlertCommentEditText, "target"));
			// Clicking the ask box writes SpotPriceType.Ask and the popup box writes true, before
			// create runs.
			Click(createAlert, Resource.Id.CreateAlertAskCheckBox, Resource.Id.CreateAlertShowPopupCheckBox, Resource.Id.CreateAlertCreateButton);
			Assert.Equal(1.25m, written["alert price"]);
			Assert.Equal(Mobile.Domain.Symbols.SpotPriceType.Ask, written["price type"]);
			Assert.Equal(true, written["popup"]);
			Assert.Equal("target", written["comment"]);

			// Find and add: the search text, a found symbol's toggle, done.
			var light = Fake.Of<ILightSymbolViewModel>(("Name", "AUDUSD"), ("IncludableSymbolViewModel", Fake.Of<Mobile.ViewModels.Apps.TradeApp.IIncludableSymbolViewModel>(
				("ToggleIsIncludedCommand", Command<IAsyncMobileCommand>("toggle")))));
			// Symbols is a plain array here, not a UIThreadCollection, so the list also binds an
			// ordinary array.
			var find = Show<FindAndAddSymbolTreeView>(Fake.Of<IFindAndAddSymbolTreeViewModel>(("Symbols", new[] { light }), ("set_FilterText", Setter(written, "filter")),
				("ApplyCommand", Command<IMobileCommand>("apply"))));
			Type(find, (Resource.Id.FindAndAddFilterEditText, "AUD"));
			// The checkbox in the found symbol's row runs that symbol's toggle command, then apply
			// runs.
			Click(find, Resource.Id.LightSymbolIncludedCheckBox, Resource.Id.FindAndAddApplyButton);
			Assert.Equal("AUD", written["filter"]);

			// Each form's commands appear in the order their buttons were clicked across the whole
			// test.
			Assert.Equal(new[] { "place order", "protect", "close", "modify order", "cancel order", "create alert", "toggle", "apply" }, _ran);
		}

		[Fact]
		public void DetailScreensShowTheirViewModels()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");

			var level = Fake.Of<IMarketDepthItemViewModel>(
				("BidViewModel", Fake.Of<IMarketDepthItemPartViewModel>(("Price", (Quote?)new Quote(null, 1.1m)), ("Volume", "5M"))),
				("AskViewModel", Fake.Of<IMarketDepthItemPartViewModel>(("Price", (Quote?)new Quote(null, 1.2m)), ("Volume", "3M"))));
			// The depth rows come from UIThreadCollection, the property this page binds, with one
			// bid and ask level.
			var depth = Show<MarketDepthPageView>(Fake.Of<IMarketDepthPageViewModel>(("CollectionViewModel", Fake.Of<IMarketDepthItemsCollectionViewModel>(
				("UIThreadCollection", Rows(level))))));
			Assert.Equal(new[] { "1.1", "5M", "1.2", "3M" }, Texts(depth, Resource.Id.MarketDepthBidPriceTextView, Resource.Id.MarketDepthBidVolumeTextView,
				Resource.Id.MarketDepthAskPriceTextView, Resource.Id.MarketDepthAskVolumeTextView));

			// A tap on an event selects it (which opens its details); the day's header is a row of its own.
			var selected = new Dictionary<string, object>();
			var newsEvent = Fake.Of<INewsInfoViewModel>(("Name", "Non-farm payrolls"), ("Currency", "USD"));
			// The header is row 0 and the event row 1, so a tap on the event must write index 1,
			// not an index among events only.
			var timeline = Show<NewsTimelineView>(Fake.Of<INewsTimelineViewModel>(("set_SelectedEventIndex", Setter(selected, "index")),
				("Items", Rows<INewsInfoViewModelBase>(Fake.Of<IHeaderNewsInfoViewModel>(("Title", "Today")), newsEvent))));
			Assert.Equal(new[] { "Today", "Non-farm payrolls", "USD" }, Texts(timeline, Resource.Id.NewsHeaderTitleTextView, Resource.Id.NewsItemNameTextView, Resource.Id.NewsItemCurrencyTextView));
			// The tap goes to the row containing the event's name, the parent of that text view.
			_start.OnUIThread(() => ((Android.Views.View)timeline.View.FindViewById(Resource.Id.NewsItemNameTextView).Parent).PerformClick());
			Assert.Equal(1, selected["index"]);
			// The same event fake is reused so the details screen shows the same name as the
			// timeline.
			var details = Show<NewsDetailsView>(Fake.Of<Mobile.ViewModels.Apps.TradeApp.News.Details.INewsDetailsViewModel>(("NewsInfoViewModel", newsEvent)));
			Assert.Equal(new[] { "Non-farm payrolls" }, Texts(details, Resource.Id.NewsDetailsNameTextView));

			var deal = Show<DealDetailsView>(Fake.Of<IDealDetailsViewModel>(
				("SymbolCardViewModel", Fake.Of<Mobile.ViewModels.DealDetails.Symbol.IDealDetailsSymbolCardViewModel>(("SymbolName", "EURUSD"))),
				("ResultsAndFeeCardViewModel", Fake.Of<Mobile.ViewModels.DealDetails.ResultsAndFee.IDealDetailsResultsAndFeeCardViewModel>(("NetRealizedPnL", "4.10")))));
			Assert.Equal(new[] { "EURUSD", "4.10" }, Texts(deal, Resource.Id.DealDetailsSymbolTextView, Resource.Id.DealDetailsNetPnLTextView));

			var positionDetails = Show<ModifyPositionDetailsTabView>(Fake.Of<IModifyPositionDetailsTabViewModel>(
				("InfoCard", Fake.Of<Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details.IPositionDetailsInfoCardViewModel>(("PositionIdString", "#42"))),
				("ProtectionsCard", Fake.Of<Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details.IPositionDetailsProtectionsCardViewModel>(("StopLoss", "1.0900")))));
			Assert.Equal(new[] { "#42", "1.0900" }, Texts(positionDetails, Resource.Id.PositionDetailsIdTextView, Resource.Id.PositionDetailsStopLossTextView));

			var autochartist = Show<Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists.AutochartistDetailsView>(Fake.Of<Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.IAutochartistDetailsViewModel>(
				("SymbolName", "EURUSD"), ("ShowCopyright", true), ("ShowCopyrightCommand", Command<IMobileCommand>("copyright")),
				("AutochartistViewModel", Fake.Of<Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.IExtendedAutochartistViewModel>(("Quality", (int?)7)))));
			// The nullable int quality 7 is expected as "7".
			Assert.Equal(new[] { "EURUSD", "7" }, Texts(autochartist, Resource.Id.AutochartistDetailsSymbolTextView, Resource.Id.AutochartistDetailsQualityTextView));
			Click(autochartist, Resource.Id.AutochartistDetailsCopyrightButton);
			Assert.Equal(new[] { "copyright" }, _ran);
		}

		[Fact]
		public void TheTradeAppShowsItsSelectedTabsToolbarItemsAndRunsThem()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");

			// The history tab's menu stands for its items: the filter entry is a button that runs its command.
			var filter = Fake.Of<Mobile.ViewModels.Base.TabToolbarItems.IToolbarItemViewModel>(("Title", "History filter"), ("IsVisible", true),
				("Command", Command<IMobileCommand>("filter")));
			var menu = Fake.Of<Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IMainHistoryTabViewModelMenuToolbarItem>(
				("MenuItems", new[] { filter }));
			// The history tab's toolbar collection holds one menu item whose entries are turned
			// into buttons.
			var tab = Fake.Of<IHistoryTabViewModel>(("TabToolbarItemViewModelCollection", new[] { menu }));
			var app = Show<Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeAppView>(Fake.Of<Mobile.ViewModels.Apps.TradeApp.TradeTabs.ITradeAppViewModel>(
				("SelectedTabViewModel", tab)));
			// The menu itself gets no button of its own: only its visible entry's title appears on
			// the toolbar item button.
			Assert.Equal(new[] { "History filter" }, Texts(app, Resource.Id.TabToolbarItem_Button));
			Click(app, Resource.Id.TabToolbarItem_Button);
			Assert.Equal(new[] { "filter" }, _ran);
		}

		[Fact]
		public void AHistoryFilterChangeReachesTheHistoryTab()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");

			// The filter screen and the history tab each ask the container for the settings storage.
			var (filterStorage, tabStorage) = OnMain(() => (Resolve(), Resolve()));
			// Counts PeriodChangedForAll raises, so the assertion catches both a missed and a
			// repeated notification.
			var changed = 0;
			tabStorage.PeriodChangedForAll += () => changed++;
			// The same instant is used for both dates, since only the period change is under test.
			var now = DateTime.UtcNow;
			OnMain(() =>
			{
				// Picks a period different from the current one so the apply is a real change: if
				// the current is Today it applies ForTheLastMonth, otherwise Today.
				filterStorage.ApplyAllSymbolsSettings(new Mobile.Domain.Trade.History.ImmutableHistoryFilterSymbolSettings(
					filterStorage.CurrentAllSymbolsSettings.Period == Mobile.Domain.Trade.History.HistoryFilterPeriod.Today
						? Mobile.Domain.Trade.History.HistoryFilterPeriod.ForTheLastMonth : Mobile.Domain.Trade.History.HistoryFilterPeriod.Today,
					Mobile.Domain.Trade.History.HistoryFilterSortByOptions.CloseAndOpenTime, Mobile.Domain.Trade.History.HistoryFilterSortingType.Ascending, now, now));
				// OnMain needs a result, so a dummy 0 is returned.
				return 0;
			});
			// Exactly one event is expected for one apply.
			Assert.Equal(1, changed);

			static T OnMain<T>(Func<T> func)
			{
				// Carries func's result from the dispatcher back to the test thread.
				var done = new System.Threading.Tasks.TaskCompletionSource<T>();
				// If func throws, SetResult is never reached, so the wait below ends in the
				// timeout.
				Core.Tools.Application.Resolver.Instance.Resolve<Core.Tools.Threading.IMainThreadDispatcher>().ExecuteAsync(() => done.SetResult(func()),
					Core.Tools.Threading.DispatcherPriority.Middle, System.Threading.CancellationToken.None);
				// Waits at most 30 seconds and throws TimeoutException instead of hanging the run.
				return done.Task.Wait(TimeSpan.FromSeconds(30)) ? done.Task.Result : throw new TimeoutException("main thread is blocked");
			}

			// Each call asks the container again, so both storages come from separate lookups.
			static Mobile.Domain.Trade.History.IHistoryFilterSettingsStorage Resolve() =>
				Core.Tools.Application.Resolver.Instance.Resolve<Mobile.Domain.Trade.History.IHistoryFilterSettingsStorage>();
		}

		[Fact]
		public void TheHistoryFiltersCustomDatesTypedOnItsScreenAreAppliedAndAFromAfterToIsRefused()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");

			// Resolves the real filter view model, settings storage and user time service on the
			// UI thread, not fakes, so the save path is the real one.
			var (filter, storage, userTime) = _start.OnUIThread(() => (Core.Tools.Application.Resolver.Instance.Resolve<Mobile.ViewModels.Apps.TradeApp.History.Filter.IHistoryFilterViewModel>(),
				Core.Tools.Application.Resolver.Instance.Resolve<Mobile.Domain.Trade.History.IHistoryFilterSettingsStorage>(),
				Core.Tools.Application.Resolver.Instance.Resolve<Mobile.Domain.Time.IUserTimeService>()));
			// The view model is bound before the period is switched, so the view must react to the
			// change.
			var view = Show<HistoryFilterView>(filter);
			// Period is set through the concrete class; Custom is needed for the typed from and to
			// dates to be used.
			_start.OnUIThread(() => ((Mobile.ViewModels.Apps.TradeApp.History.Filter.HistoryFilterViewModel)filter).Period = Mobile.Domain.Trade.History.HistoryFilterPeriod.Custom);
			// Turns the stored UTC dates into user time and formats them "yyyy-MM-dd", the same
			// form the fields are typed in, so they compare as strings.
			string[] Applied() => _start.OnUIThread(() => new[] { storage.CurrentAllSymbolsSettings.FromDateUtc, storage.CurrentAllSymbolsSettings.ToDateUtc }
				.Select(utc => userTime.UtcToUserTime(utc).ToString("yyyy-MM-dd")).ToArray());

			// The view model saves on the main thread, after the field is typed.
			string[] AppliedWhen(string[] expected)
			{
				// Polls every 100 ms for up to ten seconds until the storage holds the expected
				// dates.
				for (var waited = 0; waited < 10000 && !Applied().SequenceEqual(expected); waited += 100)
					System.Threading.Thread.Sleep(100);
				// Returns the current value even on timeout, so the assertion shows what was
				// actually stored.
				return Applied();
			}

			// Both fields are typed in one UI-thread call, from before to.
			Type(view, (Resource.Id.HistoryFilterFromTextView, "2026-12-01"), (Resource.Id.HistoryFilterToTextView, "2026-12-14"));
			Assert.Equal(new[] { "2026-12-01", "2026-12-14" }, AppliedWhen(new[] { "2026-12-01", "2026-12-14" }));

			// A from date later than the stored to date must be refused.
			Type(view, (Resource.Id.HistoryFilterFromTextView, "2026-12-15"));
			// WaitFor waits for the error to appear, since validation may lag the typing.
			Assert.Equal("The \"from\" date should be earlier than the \"to\" date.",
				_start.WaitFor(() => view.View.FindViewById<EditText>(Resource.Id.HistoryFilterFromTextView).Error));
			// Read without waiting: the refused from date must not have replaced the stored range.
			Assert.Equal(new[] { "2026-12-01", "2026-12-14" }, Applied());
		}

		/// <summary>The screens shown go, so the app's own screens are on top again for the next tests.</summary>
		public void Dispose() => _start.OnUIThread(() =>
		{
			// One transaction on the top activity removes every shown fragment at once.
			var transaction = ((FragmentActivity)ActivityThread.Top).SupportFragmentManager.BeginTransaction();
			_shown.ForEach(fragment => transaction.Remove(fragment));
			transaction.Commit();
			// OnUIThread needs a result, so a dummy 0 is returned.
			return 0;
		});

		/// <summary>
		/// Mounts a fragment of type T over the app's main content, bound to the given view model.
		/// </summary>
		private T Show<T>(object viewModel) where T : Fragment, new()
		{
			var fragment = _start.OnUIThread(() =>
			{
				// The data context is set before the fragment is added, so its bindings see the
				// view model when the view is built.
				var shown = new T();
				((IMvxBindingContextOwner)shown).BindingContext.DataContext = viewModel;
				((FragmentActivity)ActivityThread.Top).SupportFragmentManager.BeginTransaction().Add(Resource.Id.main_content, shown).Commit();
				// Recorded right away so Dispose removes the fragment even if the wait below
				// fails.
				_shown.Add(shown);
				return shown;
			});
			// Commit only schedules the transaction, so the test waits until the fragment's view
			// exists before using it.
			return _start.WaitFor(() => fragment.View != null ? fragment : null);
		}

		/// <summary>
		/// A missing id gives null instead of throwing, so the array assertion shows which field is
		/// absent.
		/// </summary>
		private string[] Texts(Fragment fragment, params int[] ids) =>
			_start.OnUIThread(() => ids.Select(id => fragment.View.FindViewById<TextView>(id)?.Text).ToArray());

		/// <summary>
		/// Select is lazy; ToArray forces each click to happen inside the UI-thread call and in the
		/// order given.
		/// </summary>
		private void Click(Fragment fragment, params int[] ids) =>
			_start.OnUIThread(() => ids.Select(id => fragment.View.FindViewById(id).PerformClick()).ToArray());

		/// <summary>
		/// ToArray forces every assignment on the UI thread, in order.
		/// </summary>
		private void Type(Fragment fragment, params (int Id, string Text)[] fields) =>
			_start.OnUIThread(() => fields.Select(field => fragment.View.FindViewById<EditText>(field.Id).Text = field.Text).ToArray());

		/// <summary>
		/// CanExecute is true so bound buttons are enabled; Execute records the name and returns
		/// null.
		/// </summary>
		private T Command<T>(string name) where T : class, IMobileCommand =>
			Fake.Of<T>(("CanExecute", true), ("Execute", (Func<object[], object>)(_ =>
			{
				_ran.Add(name);
				return null;
			})));

		/// <summary>
		/// The caption doubles as the command's name, so the shown text and the _ran entry match.
		/// </summary>
		private IActionButtonCommand ActionButton(string caption) =>
			Fake.Of<IActionButtonCommand>(("GetCaption", caption), ("Command", Command<IMobileCommand>(caption)));

		/// <summary>
		/// Stores the first argument, the assigned value, under the given name; a later write to
		/// the same name replaces it.
		/// </summary>
		private static Func<object[], object> Setter(Dictionary<string, object> written, string name) => args =>
		{
			written[name] = args[0];
			return null;
		};

		/// <summary>
		/// Wraps a value in a faked value source, for views that bind a source's Value.
		/// </summary>
		private static IThreadSafeValueSourceViewModel<T> Value<T>(T value) => Fake.Of<IThreadSafeValueSourceViewModel<T>>(("Value", value));

		/// <summary>
		/// Builds a list source with the given rows in order, passed as null and the rows.
		/// </summary>
		private static UIThreadCollection<T> Rows<T>(params T[] rows) => new UIThreadCollection<T>(null, rows);
	}
}
