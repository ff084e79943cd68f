/*
 * Tests of the copy app's fragments in the started app. Each one is mostly shown with fake view
 * models built by Fake.Of from pairs of member names and values. Show adds each fragment to the
 * top activity and waits until its view exists. Texts, Error, Click and Type then read or drive
 * the view on the UI thread. Fake commands append their names to _ran, and fake setters record the
 * values written into a dictionary, so each test can assert both the order of the commands run and
 * the values written. Dispose removes every fragment shown so later tests find the app's own
 * screens on top.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Widget;
using AndroidX.Fragment.App;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Container;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.Blotter;
using Mobile.Droid.miriNex.Views.Apps.CopyApp;
using Mobile.Tests.Apps;
using Mobile.Tests.Droid;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.RoiChartCard;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.TradeStatisticsCard;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment;
using Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings;
using Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying;
using Mobile.ViewModels.Apps.CopyApp.Positions.Details;
using Mobile.ViewModels.Apps.CopyApp.Positions.Details.Info;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using Xunit;

namespace Mobile.Tests.Views.Copy
{
	/// <summary>
	/// The copy app's screens in the started app: each fragment, given its view model, shows the view model's values
	/// (list rows included), writes its inputs back, shows the form's errors on their fields, and runs the view model's
	/// commands from its buttons and rows.
	/// </summary>
	[Collection("Droid start")]
	public class CopyViewsTests : IDisposable
	{
		private readonly DroidStartFixture _start;
		/// <summary>
		/// Names of the fake commands in the order they ran; each test gets a fresh instance, so
		/// the list starts empty.
		/// </summary>
		private readonly List<string> _ran = new List<string>();
		/// <summary>
		/// Each fragment Show added, kept so Dispose can remove them all in one transaction.
		/// </summary>
		private readonly List<Fragment> _shown = new List<Fragment>();

		public CopyViewsTests(DroidStartFixture start)
		{
			_start = start;
		}

		[Fact]
		public void ProvidersListFilterAndSortShowTheirValuesAndRunTheirCommands()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");

			// ProviderAllTimeTwroi is given already as a percent (16.78), and the row is expected
			// to show it as "ROI 16.78%".
			var provider = Fake.Of<IStrategyProviderListItemViewModel>(("MainDetailsViewModel", Fake.Of<IStrategyProviderMainDetailsViewModel>(
					("StrategyProviderName", "Steady Trend"), ("ProviderAllTimeTwroi", 16.78m), ("MinInvestment", "100.00"))),
				("ToggleIsFavoriteStatusCommand", Command<IMobileCommand>("favourite")), ("ShowDetailsCommand", Command<IMobileCommand>("details")));
			var menu = Fake.Of<IStrategyProvidersToolbarMenuItemViewModel>(("MenuItems", new IToolbarItemViewModel[]
			{
				Fake.Of<IStrategyProvidersFilterToolbarItemViewModel>(("Command", Command<IMobileCommand>("filter"))),
				Fake.Of<ISortStrategyProvidersToolbarItemViewModel>(("Command", Command<IMobileCommand>("sort")))
			}));
			// The list binds its rows from a UIThreadCollection, and the toolbar holds one menu
			// item whose two entries are the filter and sort buttons.
			var list = Show<FilteredStrategyProvidersTabView>(Fake.Of<IFilteredStrategyProvidersTabViewModel>(("StrategyProviders", Rows(provider)),
				("TabToolbarItemViewModelCollection", new IToolbarItemViewModel[] { menu }), ("LoadingStatusViewModel", Fake.Of<ILoadingStatusViewModel>()),
				("SearchViewModel", Fake.Of<IStrategyProvidersTabSearchViewModel>()), ("IsFooterVisible", true), ("ShowMoreCommand", Command<IMobileCommand>("show more"))));
			Assert.Equal(new[] { "Steady Trend", "ROI 16.78%", "100.00" }, Texts(list, Resource.Id.CopyProviderItem_NameTextView,
				Resource.Id.CopyProviderItem_RoiTextView, Resource.Id.CopyProviderItem_MinInvestmentTextView));
			// Clicks run in this order, so _ran receives favourite, details, filter, sort and show
			// more in that order.
			Click(list, Resource.Id.CopyProviderItem_FavoriteButton, Resource.Id.CopyProviderItem_DetailsButton, Resource.Id.CopyProviders_FilterButton,
				Resource.Id.CopyProviders_SortButton, Resource.Id.CopyProviders_ShowMoreButton);

			var filter = Show<StrategyProvidersFilterView>(Fake.Of<IStrategyProvidersFilterViewModel>(
				("ChooseStrategyAgeCommand", Command<IAsyncMobileRelayCommand>("choose age")), ("ResetFiltersCommand", Command<IMobileCommand>("reset")),
				("ApplyFilterCommand", Command<IMobileCommand>("apply"))));
			Click(filter, Resource.Id.CopyFilter_StrategyAgeButton, Resource.Id.CopyFilter_ResetButton, Resource.Id.CopyFilter_ApplyButton);

			// Both screens' commands land in the one list, in click order across the two screens.
			Assert.Equal(new[] { "favourite", "details", "filter", "sort", "show more", "choose age", "reset", "apply" }, _ran);
		}

		[Fact]
		public void DetailsAndStartCopyingShowTheirValuesTheFormsErrorsAndRunTheirCommands()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");

			// An empty tab collection is enough here; only the start button and the action menu's
			// rows are checked.
			var details = Show<StrategyProviderDetailsTabbedView>(Fake.Of<IStrategyProviderDetailsTabbedViewModel>(("TabViewModelCollection", Rows<ITabViewModel>()),
				("StartOrRestartCopyingButtonTitle", "Start copying"), ("StartOrRestartCopyingCommand", Command<IMobileCommand>("start copying")),
				("IsActionMenuVisible", true), ("ActionMenuItems", new[] { Fake.Of<IActionMenuItemViewModel>(("Caption", "Share"), ("Command", Command<IMobileCommand>("share"))) })));
			// "Share" reaches the TextRow_Title of the single action menu row.
			Assert.Equal(new[] { "Start copying", "Share" }, Texts(details, Resource.Id.CopyProviderDetails_StartButton, Resource.Id.TextRow_Title));
			Click(details, Resource.Id.CopyProviderDetails_StartButton, Resource.Id.TextRow_Button);

			var overview = Show<StrategyProviderOverviewTabView>(Fake.Of<IStrategyProviderOverviewTabViewModel>(
				("DetailsCardViewModel", Fake.Of<IStrategyProviderDetailsCardViewModel>(("MainDetailsViewModel", Fake.Of<IStrategyProviderMainDetailsViewModel>(
					("StrategyProviderName", "Euro Scalper"), ("ManagementFeeInPercent", (decimal?)2m))))),
				("FollowersCardViewModel", Fake.Of<IStrategyProviderFollowersCardViewModel>(("ActiveFollowersCount", (long?)3)))));
			// A fee of 2 is shown as "2%", and a follower count of 3 as "3".
			Assert.Equal(new[] { "Euro Scalper", "2%", "3" }, Texts(overview, Resource.Id.CopyOverview_NameTextView, Resource.Id.CopyOverview_ManagementFeeTextView,
				Resource.Id.CopyOverview_ActiveFollowersTextView));

			// The investment typed reaches the form; the form's error (above the free balance) shows on the field.
			var written = new Dictionary<string, object>();
			// Amount starts at 0; its setter records into written under "amount", and Errors
			// reports "Not enough funds" only for the property name "Amount".
			var start = Show<StartCopyingView>(Fake.Of<IStartCopyingViewModel>(("Amount", 0m), ("set_Amount", Setter(written, "amount")),
				("Errors", Errors("Amount", "Not enough funds")), ("AvailableFundsFormatted", "$1 000.00"), ("StickyButtonTitle", "Copy"),
				("StrategyProviderTitleViewModel", Fake.Of<IStrategyProviderTitleViewModel>(("Title", "Euro Scalper"))),
				("AccountSelectorViewModel", Fake.Of<IAccountSelectorViewModel>(("SelectedAccount", Fake.Of<ICopyAccountSelectorItemViewModel>(("Title", "Demo 1002"))),
					("SelectAccountCommand", Command<IMobileCommand>("select account")))),
				("WarningsViewModel", Fake.Of<IStartCopyingWarningsViewModel>(("WarningViewModels", Rows(Fake.Of<IWarningViewModel>(("Message", "High risk")))))),
				("ErrorsViewModel", Fake.Of<IStartCopyingErrorsViewModel>()), ("StartCopyingCommand", Command<IMobileCommand>("start"))));
			// Typing "5000" must reach the setter as the decimal 5000, so the view converts the
			// text before writing it.
			Type(start, (Resource.Id.CopyStart_AmountEditText, "5000"));
			Assert.Equal(5000m, written["amount"]);
			Assert.Equal(new[] { "Euro Scalper", "Demo 1002", "$1 000.00", "High risk", "Copy" }, Texts(start, Resource.Id.CopyStart_ProviderTextView,
				Resource.Id.CopyStart_AccountButton, Resource.Id.CopyStart_AvailableFundsTextView, Resource.Id.TextRow_Title, Resource.Id.CopyStart_StartButton));
			// The form's error for Amount appears as the error of the amount field itself.
			Assert.Equal("Not enough funds", Error(start, Resource.Id.CopyStart_AmountEditText));
			Click(start, Resource.Id.CopyStart_AccountButton, Resource.Id.CopyStart_StartButton);

			var account = Fake.Of<ISelectInvestmentAccountViewModel>(("CopyTradingAccountText", "1002"), ("ClickCommand", Command<IMobileCommand>("pick account")),
				("AccountViewModel", Fake.Of<IParentAccountSelectorItemViewModel>(("Details", "Demo USD"))));
			// One broker holding one account row; the broker row and the account row are read by
			// their own IDs.
			var dialog = Show<SelectInvestmentDialogView>(Fake.Of<ISelectInvestmentDialogFragmentViewModel>(("Brokers", Rows(Fake.Of<ISelectInvestmentBrokerViewModel>(
				("Title", "brightmoor"), ("Accounts", Rows(account)))))));
			// The account row shows the account's Details as its title and the copy-trading
			// account text as its value.
			Assert.Equal(new[] { "brightmoor", "Demo USD", "1002" }, Texts(dialog, Resource.Id.CopySelectInvestmentBroker_TitleTextView, Resource.Id.TextRow_Title, Resource.Id.TextRow_Value));
			Click(dialog, Resource.Id.TextRow_Button);

			Assert.Equal(new[] { "start copying", "share", "select account", "start", "pick account" }, _ran);
		}

		/// <summary>A broker's title in the select-investment dialog takes its plant's status when that arrives after the dialog shows.</summary>
		[Fact]
		public void SelectInvestmentBrokerTitleTakesThePlantStatusArrivingAfterItShows()
		{
			// Unlike the other tests, the broker view model here is the real one, with fakes only
			// for its dependencies.
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");

			// Left incomplete so that the plant status is still pending when the dialog shows.
			var status = new TaskCompletionSource<PlantStatus?>();
			// The plant status provider returns the pending task; the sorted collection's
			// GetEnumerator is given an empty enumerator, so the broker lists no accounts.
			var broker = new SelectInvestmentBrokerViewModel(
				new BrokerAccountSelectorItem(Fake.Of<ICIdTraderAccount>(("BrokerTitle", "brightmoor"), ("PlantId", "plant-1"))),
				Fake.Of<ISelectInvestmentContext>(), Fake.Of<IPlantStatusProvider>(("GetPlantStatusAsync", status.Task)),
				Core.Tools.Application.Resolver.Instance.Resolve<ISingularAsyncOperationFactory>(), Fake.Of<IFollowerRepository>(),
				Fake.Of<IFilteredRepositoryItemsCollectionFactory>(("Create", Fake.Of<IFilteredRepositoryItemsCollection<IFollower>>())),
				Fake.Of<IFactory<BrokerAccountSelectorItem, ISelectInvestmentContext, ISelectInvestmentFollowersFilter>>(),
				Fake.Of<IViewModelCollectionFactory>(("CreateSorted", Fake.Of<ISortedViewModelCollection<ISelectInvestmentAccountViewModel>>(
					("GetEnumerator", (Func<object[], object>)(_ => Enumerable.Empty<ISelectInvestmentAccountViewModel>().GetEnumerator()))))),
				Fake.Of<IFactory<IFollower, ISelectInvestmentContext, ISelectInvestmentAccountViewModel>>(), Fake.Of<ISelectInvestmentAccountViewModelComparer>());
			var dialog = Show<SelectInvestmentDialogView>(Fake.Of<ISelectInvestmentDialogFragmentViewModel>(("Brokers", Rows<ISelectInvestmentBrokerViewModel>(broker))));
			// Before the status arrives, the title is the broker title followed by the separator
			// with nothing after it.
			Assert.Equal("brightmoor - ", Texts(dialog, Resource.Id.CopySelectInvestmentBroker_TitleTextView)[0]);

			// Completing the task may run the broker's continuation off the UI thread, so the
			// check below polls instead of reading once.
			status.SetResult(PlantStatus.Limited);

			// PlantStatus.Limited is expected to append "Copy limited" after the separator.
			Assert.NotNull(_start.WaitFor(() => dialog.View.FindViewById<TextView>(Resource.Id.CopySelectInvestmentBroker_TitleTextView).Text == "brightmoor - Copy limited" ? dialog : null));
			// Built directly rather than through the container, so the test disposes it itself.
			broker.Dispose();
		}

		[Fact]
		public void FollowerScreensShowTheirValuesTheFormsErrorsAndRunTheirCommands()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");

			// The default action button and the single visible menu row are each bound to their
			// own command.
			var follower = Show<FollowerDetailsView>(Fake.Of<IFollowerDetailsViewModel>(("TabViewModelCollection", Rows<ITabViewModel>()),
				("DefaultActionButtonTitle", "Add funds"), ("DefaultActionButtonVisible", true), ("DefaultActionButtonCommand", Command<IMobileCommand>("add funds")),
				("IsActionMenuButtonVisible", true), ("VisibleActionMenuItems", Rows(Fake.Of<IActionMenuItemViewModel>(("Caption", "Stop copying"),
					("Command", Command<IMobileCommand>("stop menu")))))));
			Assert.Equal(new[] { "Add funds", "Stop copying" }, Texts(follower, Resource.Id.CopyFollowerDetails_DefaultActionButton, Resource.Id.TextRow_Title));
			Click(follower, Resource.Id.CopyFollowerDetails_DefaultActionButton, Resource.Id.TextRow_Button);

			var written = new Dictionary<string, object>();
			// Only the setter of Amount is faked, and Errors reports "Too much" only for "Amount".
			var addFunds = Show<AddFundsView>(Fake.Of<IAddFundsViewModel>(("set_Amount", Setter(written, "add")), ("Errors", Errors("Amount", "Too much")),
				("AvailableFundsString", "$900.00"), ("AddFundsCommand", Command<IAsyncMobileRelayCommandWithBusy>("add"))));
			// "250" must arrive in written["add"] as 250m.
			Type(addFunds, (Resource.Id.CopyAddFunds_AmountEditText, "250"));
			Assert.Equal("$900.00", Texts(addFunds, Resource.Id.CopyAddFunds_AvailableTextView).Single());
			Assert.Equal("Too much", Error(addFunds, Resource.Id.CopyAddFunds_AmountEditText));
			Click(addFunds, Resource.Id.CopyAddFunds_AddButton);

			var removeFunds = Show<RemoveFundsView>(Fake.Of<IRemoveFundsViewModel>(("set_Amount", Setter(written, "remove")), ("AvailableToRemoveString", "$1 150.00"),
				("RemoveFundsCommand", Command<IAsyncMobileRelayCommandWithBusy>("remove"))));
			// This screen has no errors faked; only the typed value and the remove command are
			// checked.
			Type(removeFunds, (Resource.Id.CopyRemoveFunds_AmountEditText, "50"));
			Click(removeFunds, Resource.Id.CopyRemoveFunds_RemoveButton);

			var stopLoss = Show<SetEquityStopLossView>(Fake.Of<ISetEquityStopLossViewModel>(("set_EquityLevel", Setter(written, "level")),
				("Errors", Errors("EquityLevel", "Above the equity")), ("ApplyCommand", Command<IAsyncMobileRelayCommandWithBusy>("apply stop-loss"))));
			// The value goes to EquityLevel, and the error for that property shows on the level
			// field.
			Type(stopLoss, (Resource.Id.CopyEquityStopLoss_LevelEditText, "600"));
			Assert.Equal("Above the equity", Error(stopLoss, Resource.Id.CopyEquityStopLoss_LevelEditText));
			Click(stopLoss, Resource.Id.CopyEquityStopLoss_ApplyButton);

			// This command is an IAsyncMobileCommand, unlike the busy-aware relay commands of the
			// screens above.
			var stop = Show<StopCopyingView>(Fake.Of<IStopCopyingViewModel>(("EquityString", "$1 200.00"), ("StopCopyingCommand", Command<IAsyncMobileCommand>("stop"))));
			Assert.Equal("$1 200.00", Texts(stop, Resource.Id.CopyStop_EquityTextView).Single());
			Click(stop, Resource.Id.CopyStop_StopButton);

			var position = Show<CopyPositionDetailsView>(Fake.Of<ICIdPositionDetailsPageViewModel>(("InfoCardViewModel", Fake.Of<ICIdPositionDetailsInfoCardViewModel>(
				("PositionId", "#7"), ("SymbolName", "EURUSD")))));
			Assert.Equal(new[] { "#7", "EURUSD" }, Texts(position, Resource.Id.CopyPositionDetails_IdTextView, Resource.Id.CopyPositionDetails_SymbolTextView));

			// The link text is expected on screen exactly as the view model gives it.
			var become = Show<BecomeStrategyProviderPageView>(Fake.Of<IBecomeStrategyProviderPageViewModel>(("Link", "https://provider.example/"),
				("CopyCommand", Command<IMobileCommand>("copy link"))));
			Assert.Equal("https://provider.example/", Texts(become, Resource.Id.CopyBecomeProvider_LinkTextView).Single());
			Click(become, Resource.Id.CopyBecomeProvider_CopyButton);

			// Each setter wrote under its own key, so all three typed values stay side by side in
			// written.
			Assert.Equal(new Dictionary<string, object> { ["add"] = 250m, ["remove"] = 50m, ["level"] = 600m }, written);
			Assert.Equal(new[] { "add funds", "stop menu", "add", "remove", "apply stop-loss", "stop", "copy link" }, _ran);
		}

		[Fact]
		public void ACopyingsPerformanceTabShowsItsRoiChartAndTradeStatisticsAndPicksTheirPeriods()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");

			// The ROI card holds one period and a chart of a single point; the statistics card
			// holds a period label and a trade count.
			var tab = Show<FollowerPerformanceTabView>(Fake.Of<IFollowerPerformanceTabViewModel>(("GeneralCardViewModel", Fake.Of<IFollowerGeneralCardViewModel>()),
				("RoiCardViewModel", Fake.Of<IFollowerRoiCardViewModel>(("Mode", RoiCardMode.Roi),
					("StatisticPeriodsList", new ObservableCollection<IRoiPeriodViewModel> { Fake.Of<IRoiPeriodViewModel>(("Title", "3M"), ("SelectCommand", Command<IMobileCommand>("roi period"))) }),
					("RoiChartViewModel", Fake.Of<IRoiChartWithAxesViewModel>(("Rois", new[] { new Roi(new DateTime(2026, 12, 15), 2.5) }))))),
				("TradeStatisticCardViewModel", Fake.Of<IFollowerTradeStatisticCardViewModel>(("ChangeStatisticPeriodCommand", Command<IMobileCommand>("statistics period")),
					("TradeStatisticViewModel", Fake.Of<ICopyTradeStatisticViewModel>(("StatisticPeriodLabel", "3 months"), ("TotalTrades", (int?)4)))))));

			// The chart's text view summarises the points: their count, then the last point's date
			// and value, here 2.5 shown as "2.5%".
			Assert.Equal(new[] { "ROI chart: 1 points, last 15.12.2026 2.5%", "3 months", "Trades 4", "3M" }, Texts(tab, Resource.Id.CopyCharts_RoiChartTextView,
				Resource.Id.CopyCharts_StatisticPeriodButton, Resource.Id.CopyCharts_TradesTextView, Resource.Id.TextRow_Title));
			// The period row's button is clicked before the statistics period button, which sets
			// the order expected in _ran.
			Click(tab, Resource.Id.TextRow_Button, Resource.Id.CopyCharts_StatisticPeriodButton);
			Assert.Equal(new[] { "roi period", "statistics period" }, _ran);
		}

		[Fact]
		public void ACopyEventsRowInTheFeedShowsItsProviderItsFiguresAndOpensItsDetails()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");
			// The feed is an app the main page follows; it goes when the test ends.
			using var feedViewModel = ScreenHost.Create<BlotterAppViewModel>();
			var feed = Show<BlotterAppView>(feedViewModel);
			// The copying's ROI is given as a rate, 0.1678, unlike the provider list's percent.
			var copying = Fake.Of<ICopyFollowingViewModel>(("Title", "Steady Trend"), ("ShowDetailsCommand", Command<INavigationCommand>("copying details")),
				("ContentViewModel", Fake.Of<ICopyInvestmentContentViewModel>(("CurrentInvestment", "1 000.00 USD"), ("IsCurrentInvestmentVisible", true),
					("AllTimeTwroiRate", 0.1678m), ("CopyTradingAccount", "1003"))));

			// The item source is set directly, so the list shows only this one copying row.
			_start.OnUIThread(() => feed.View.FindViewById<Mobile.Droid.miriNex.Views.Controls.RecyclerView.DecoratedRecyclerView>(Resource.Id.BlotterApp_Items)
				.ItemsSource = new[] { copying });

			// The value row joins investment, ROI and account: the rate 0.1678 × 100 gives "ROI
			// 16.78%".
			Assert.Equal(new[] { "Steady Trend", "1 000.00 USD, ROI 16.78%, 1003", "Details" },
				Texts(feed, Resource.Id.TextRow_Title, Resource.Id.TextRow_Value, Resource.Id.TextRow_Button));
			Click(feed, Resource.Id.TextRow_Button);
			Assert.Equal(new[] { "copying details" }, _ran);
		}

		[Fact]
		public void ACopyAppOpenedAgainAfterItsCloseHasTabsOfItsOwn()
		{
			// The back stack disposes the Copy app it closes (starting a copying opens a new one) and its tabs with it: the
			// next one must not get them back (its Copying and Favorites tabs, disposed, listed no copying and no favourite).
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");
			// The first app is created and its tabs taken as an array before it is disposed, so
			// that the disposed tabs can be compared later.
			var first = ScreenHost.Create<CopyAppViewModel>(new TabbedViewModelInitParameters<CopyAppTabKind>());
			var firstTabs = _start.OnUIThread(() => first.TabViewModelCollection.ToArray());
			// Disposal runs through ScreenHost.OnMainThread, which takes a task-returning
			// function; hence the completed Task.
			ScreenHost.OnMainThread(() => { first.Dispose(); return System.Threading.Tasks.Task.FromResult(0); });
			var second = ScreenHost.Create<CopyAppViewModel>(new TabbedViewModelInitParameters<CopyAppTabKind>());
			var secondTabs = _start.OnUIThread(() => second.TabViewModelCollection.ToArray());

			// The new app must still have its three tabs.
			Assert.Equal(3, secondTabs.Length);
			// None of the new app's tabs may equal any tab of the disposed app.
			Assert.Empty(secondTabs.Intersect(firstTabs));
			ScreenHost.OnMainThread(() => { second.Dispose(); return System.Threading.Tasks.Task.FromResult(0); });
		}

		/// <summary>The screens shown go, so the app's own screens are on top again for the next tests.</summary>
		public void Dispose() => _start.OnUIThread(() =>
		{
			var transaction = ((FragmentActivity)ActivityThread.Top).SupportFragmentManager.BeginTransaction();
			// All shown fragments are removed in one transaction.
			_shown.ForEach(fragment => transaction.Remove(fragment));
			// Returning 0 gives OnUIThread a value; the removal itself is only committed here.
			transaction.Commit();
			return 0;
		});

		/// <summary>
		/// The data context is set before the fragment is added, so the fragment already holds its
		/// view model when its view is built.
		/// </summary>
		private T Show<T>(object viewModel) where T : Fragment, new()
		{
			var fragment = _start.OnUIThread(() =>
			{
				var shown = new T();
				((IMvxBindingContextOwner)shown).BindingContext.DataContext = viewModel;
				((FragmentActivity)ActivityThread.Top).SupportFragmentManager.BeginTransaction().Add(Resource.Id.main_content, shown).Commit();
				_shown.Add(shown);
				return shown;
			});
			// Commit only schedules the add, so the view is null at first; WaitFor polls until the
			// fragment has a view.
			return _start.WaitFor(() => fragment.View != null ? fragment : null);
		}

		/// <summary>
		/// Texts are returned in the order of the IDs; an ID missing from the view gives null
		/// instead of throwing.
		/// </summary>
		private string[] Texts(Fragment fragment, params int[] ids) =>
			_start.OnUIThread(() => ids.Select(id => fragment.View.FindViewById<TextView>(id)?.Text).ToArray());

		/// <summary>
		/// No null check here: an ID missing from the view throws rather than returning null.
		/// </summary>
		private string Error(Fragment fragment, int id) => _start.OnUIThread(() => fragment.View.FindViewById<TextView>(id).Error);

		/// <summary>
		/// Select is lazy; ToArray forces every click to run, in order, inside the one UI-thread
		/// call, and gives OnUIThread a value to return.
		/// </summary>
		private void Click(Fragment fragment, params int[] ids) =>
			_start.OnUIThread(() => ids.Select(id => fragment.View.FindViewById(id).PerformClick()).ToArray());

		/// <summary>
		/// As in Click, ToArray makes each assignment run on the UI thread; each assignment's value
		/// is the text it set.
		/// </summary>
		private void Type(Fragment fragment, params (int Id, string Text)[] fields) =>
			_start.OnUIThread(() => fields.Select(field => fragment.View.FindViewById<EditText>(field.Id).Text = field.Text).ToArray());

		/// <summary>
		/// CanExecute is true so the views run the command; Execute records the name, and the null
		/// it returns is ignored.
		/// </summary>
		private T Command<T>(string name) where T : class, IMobileCommand =>
			Fake.Of<T>(("CanExecute", true), ("Execute", (Func<object[], object>)(_ =>
			{
				_ran.Add(name);
				return null;
			})));

		/// <summary>
		/// Item is the indexer: it returns the message for the one property named, and null (no
		/// error) for any other.
		/// </summary>
		private static IErrors Errors(string property, string message) =>
			Fake.Of<IErrors>(("Item", (Func<object[], object>)(args => Equals(args[0], property) ? message : null)));

		/// <summary>
		/// The setter stores its first argument, the value written, under the given key, replacing
		/// any earlier value.
		/// </summary>
		private static Func<object[], object> Setter(Dictionary<string, object> written, string name) => args =>
		{
			written[name] = args[0];
			return null;
		};

		/// <summary>
		/// The rows are passed as given and keep their order.
		/// </summary>
		private static UIThreadCollection<T> Rows<T>(params T[] rows) => new UIThreadCollection<T>(null, rows);
	}
}
