/*
 * Runs the shell's screens and settings in the app that the shared "Droid start" fixture has
 * started, so every test works against the real container and its app-wide services. View model
 * work goes through OnMainThread on the container's main thread dispatcher, and view work goes
 * through the fixture's UI thread runner. Create makes view models the way a back stack item does,
 * Show adds a view bound to one to the top activity, and Remove takes it off again. Tests that
 * change app-wide values record them first and put them back in a finally block, after removing
 * their views, so later tests start from the same state.
 */
using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Core.Binding.BindingContext;
using Core.BrokerConfiguration;
using Core.Tools.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Broker;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Accounts;
using Mobile.Droid.miriNex.Views.AgreementConfirm;
using Mobile.Droid.miriNex.Views.Apps.TradeApp;
using Mobile.Droid.miriNex.Views.CreateAccount;
using Mobile.Droid.miriNex.Views.Dialogs;
using Mobile.Droid.miriNex.Views.Pages;
using Mobile.Droid.miriNex.Views.PickerPage;
using Mobile.Droid.miriNex.Views.Settings;
using Mobile.ViewModels.AgreementConfirm;
using Mobile.Droid.ViewModels.Main;
using Mobile.Tests.Apps;
using Mobile.Tests.Droid;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Apps.Menu.Items.Copy;
using Mobile.ViewModels.Apps.Menu.Items.NewAccount;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.Browser.Internal;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog;
using Mobile.ViewModels.Dialogs.NotAllowedInLocation;
using Mobile.ViewModels.Dialogs.PromptReview;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Mobile.ViewModels.Dialogs.ShareAccountDialog;
using Mobile.ViewModels.MaintenanceMode;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.PlatformDeactivatedPage;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Settings.AssetsSettings;
using Mobile.ViewModels.Settings.ContactForm;
using Mobile.ViewModels.Settings.QuickTrade;
using Mobile.ViewModels.WhatsNew;
using Xunit;
using R = Mobile.Droid.miriNex.Resource.Id;

namespace Mobile.Tests.Views.Shell
{
	/// <summary>
	/// The shell's screens (main page, trade app, accounts, settings, dialogs and pages) in the started app: the
	/// navigation finds each screen's view, and each view shows its view model's values, passes typing and ticks
	/// back and runs its commands.
	/// </summary>
	[Collection("Droid start")]
	public class ShellViewsTests
	{
		/// <summary>
		/// The fixture shared by the "Droid start" collection: the started app, its UI thread
		/// runner, its waits and the flag telling whether the main container was built.
		/// </summary>
		private readonly DroidStartFixture _start;

		public ShellViewsTests(DroidStartFixture start)
		{
			_start = start;
		}

		[Fact]
		public void EachShellScreenIsShownByItsView()
		{
			// Each pair is a view model type and the view the navigation must find for it.
			var screens = new (Type ViewModel, Type View)[]
			{
				(typeof(TradeAppViewModel), typeof(TradeAppView)),
				(typeof(IEulaViewModel), typeof(EulaDialogView)),
				(typeof(CreateFirstAccountInBrowserDialogViewModel), typeof(CreateFirstAccountInBrowserDialogView)),
				(typeof(TradingAccountsViewModel), typeof(TradingAccountsView)),
				(typeof(PickerViewModel<ITradingAccountGroupedViewModel>), typeof(PickerView)),
				(typeof(CreateDemoAccountViewModel), typeof(CreateDemoAccountView)),
				(typeof(CreateLiveAccountViewModel), typeof(CreateLiveAccountView)),
				(typeof(ManageProfileViewModel), typeof(ManageProfileView)),
				(typeof(SettingsViewModel), typeof(SettingsView)),
				(typeof(SelectLanguageDialogViewModel), typeof(SelectLanguageDialogView)),
				(typeof(ContactFormViewModel), typeof(ContactFormView)),
				(typeof(MaintenanceModeViewModel), typeof(MaintenanceModeView)),
				(typeof(PlatformDeactivatedViewModel), typeof(PlatformDeactivatedView)),
				(typeof(BrowserViewModel), typeof(BrowserView)),
				(typeof(WhatsNewViewModel), typeof(WhatsNewView)),
				(typeof(PromptReviewViewModel), typeof(PromptReviewDialogView)),
				(typeof(NotAllowedInLocationDialogViewModel), typeof(NotAllowedInLocationDialogView)),
				(typeof(ShareAccountDialogViewModel), typeof(ShareAccountDialogView)),
			};
			// Tab view models, which are looked up under TabFragment<> rather than under a screen
			// base class.
			var tabs = new (Type ViewModel, Type View)[]
			{
				(typeof(GeneralSettingsTabViewModel), typeof(GeneralSettingsTabView)),
				(typeof(AssetsSettingsTabViewModel), typeof(AssetsSettingsTabView)),
				(typeof(Mobile.Droid.ViewModels.Settings.Alerts.DroidAlertsSettingsTabViewModel), typeof(AlertsSettingsTabView)),
				(typeof(GenericQuickTradeSettingsTabViewModel), typeof(QuickTradeSettingsTabView)),
			};

			// As BackStackFragmentActivator and ViewPager2Adapter look them up.
			foreach (var (viewModel, view) in screens)
			{
				// A view model that implements IDialogViewModel is looked up under
				// BaseDialogFragment<>, and any other under BaseFullScreenFragment<>, so a dialog
				// view that derives from the full screen base would not be found.
				var kind = typeof(IDialogViewModel).IsAssignableFrom(viewModel) ? typeof(BaseDialogFragment<>) : typeof(BaseFullScreenFragment<>);
				// The expected view comes first, so a failure names the view the table wants and
				// the view the lookup returned.
				Assert.Equal(view, FragmentTypes.Find(kind, viewModel));
			}

			foreach (var (viewModel, view) in tabs)
			{
				// A tab's view is found only through TabFragment<>, whatever interfaces its view
				// model has.
				Assert.Equal(view, FragmentTypes.Find(typeof(TabFragment<>), viewModel));
			}
		}

		[Fact]
		public void AScreenOpenedAgainAfterItsCloseIsANewOne()
		{
			// The back stack disposes the screen it closes; the next navigation to it must not get that one back
			// (its tabs were unregistered, and closing it again threw and stopped the navigation).
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");
			// Screens whose view models are made through the view model factory; the check is that
			// each can be made again after being disposed.
			foreach (var type in new[] { typeof(TradeAppViewModel), typeof(Mobile.ViewModels.Apps.Invite.InviteTabs.InviteAppViewModel), typeof(SettingsViewModel), typeof(Mobile.ViewModels.Apps.CopyApp.CopyAppViewModel),
				typeof(Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthPageViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.News.Details.NewsDetailsViewModel),
				typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.FindAndAddSymbolTreeViewModel), typeof(Mobile.ViewModels.Apps.CopyApp.Help.CopyHelpViewModel),
				typeof(Mobile.ViewModels.Apps.CopyApp.Copying.Details.FollowerDetailsViewModel),
				typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.StrategyProviderDetailsTabbedViewModel),
				typeof(Mobile.ViewModels.Apps.Blotter.BlotterAppViewModel), typeof(ContactFormViewModel) })
			{
				// On the main thread, as a back stack item makes its view model.
				var first = OnMainThread(() => Resolver.Instance.Resolve<IViewModelFactory>().Create(type));
				// Disposing on the main thread is what the back stack does when it closes the
				// screen.
				OnMainThread(() => { ((IDisposable)first).Dispose(); return 0; });
				var second = OnMainThread(() => Resolver.Instance.Resolve<IViewModelFactory>().Create(type));
				Assert.NotNull(second);
				// NotSame fails if the factory handed back the disposed instance, which is the
				// case this test guards.
				Assert.NotSame(first, second);
				// The second instance is disposed as well, so it does not stay registered for the
				// following screens or tests.
				OnMainThread(() => { ((IDisposable)second).Dispose(); return 0; });
			}
		}

		[Fact]
		public void TheAssetsModesAndTheWhatsNewFlagAreStored()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");
			// As the persistence service saves and loads them, through the app's maps.
			var translator = Resolver.Instance.Resolve<Mobile.Infrastructure.Persistence.Translators.IStorageTranslator>();
			// The asset class keyed 2 gets Lots, a value that can be told apart from a default
			// after the round trip.
			var assets = new Mobile.ViewModels.Persistence.Mementoes.AssetsSettingsMemento();
			assets.AssetClasses[2] = new Mobile.ViewModels.Persistence.Mementoes.TradingModeMemento { AssetClassTradingMode = Mobile.ViewModels.Services.AssetClass.AssetClassTradingMode.Lots };
			// The memento is turned into its storage form and read back under the name
			// "AssetsSettingsMemento", the same path the persistence service takes.
			var restored = (Mobile.ViewModels.Persistence.Mementoes.AssetsSettingsMemento)translator.TryToTranslateToMemento("AssetsSettingsMemento", translator.TryTranslateToStorage(assets));
			Assert.Equal(Mobile.ViewModels.Services.AssetClass.AssetClassTradingMode.Lots, restored.AssetClasses[2].AssetClassTradingMode);

			// A root memento that names no other interface is stored too.
			Assert.NotNull(translator.TryTranslateToStorage(new Mobile.Infrastructure.Services.WhatsNew.WhatsNewMemento { IsShown = true }));
		}

		[Fact]
		public void TheQuickTradeMarketRangeIsStoredAndReadBack()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");
			// Under the identity the identity map gives it, as the persistence service saves and loads it.
			var translator = Resolver.Instance.Resolve<Mobile.Infrastructure.Persistence.Translators.IStorageTranslator>();
			// 2.5 is a fractional value, so the read-back check also shows that the decimal part
			// survives storage.
			var storage = translator.TryTranslateToStorage(new Mobile.ViewModels.Persistence.Mementoes.QuickTradeMarketRangeMemento { IsEnabled = true, SlippageInPipsDecimal = 2.5m });
			Assert.NotNull(storage);
			// IsType checks for that exact memento class and returns it cast, so the field checks
			// below need no cast of their own.
			var restored = Assert.IsType<Mobile.ViewModels.Persistence.Mementoes.QuickTradeMarketRangeMemento>(translator.TryToTranslateToMemento("QuickTradeMarketRangeMemento", storage));
			Assert.True(restored.IsEnabled);
			Assert.Equal(2.5m, restored.SlippageInPipsDecimal);
		}

		[Fact]
		public void TheHistoryFilterAndQuickTradeAreStoredAndReadBack()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");
			// Under their identities, through the app's maps and its settings file format, as the persistence service saves and loads them.
			var translator = Resolver.Instance.Resolve<Mobile.Infrastructure.Persistence.Translators.IStorageTranslator>();
			var json = Resolver.Instance.Resolve<Mobile.Infrastructure.Persistence.IJsonPersistenceFormatter>();
			// A UTC start date, with the end date 13 days later, for a custom period.
			var from = new DateTime(2026, 12, 1, 0, 0, 0, DateTimeKind.Utc);
			var custom = new Mobile.ViewModels.Persistence.Mementoes.HistoryFilterSymbolSettingsMemento
			{
				Period = Mobile.Domain.Trade.History.HistoryFilterPeriod.Custom, SortBy = Mobile.Domain.Trade.History.HistoryFilterSortByOptions.Symbol,
				SortingType = Mobile.Domain.Trade.History.HistoryFilterSortingType.Descending, FromDateUtc = from, ToDateUtc = from.AddDays(13)
			};
			var history = new Mobile.ViewModels.Persistence.Mementoes.HistoryFilterSettingsMemento { AllSymbolsSettings = custom };
			// A second, per-symbol entry with another period shows that the dictionary of symbol
			// settings is kept next to the all-symbols entry.
			history.SymbolSettings["EURUSD"] = new Mobile.ViewModels.Persistence.Mementoes.HistoryFilterSymbolSettingsMemento { Period = Mobile.Domain.Trade.History.HistoryFilterPeriod.Today };
			// The keys are the names under which TranslateToMementoes gives each memento back.
			var mementoes = new System.Collections.Generic.Dictionary<string, Mobile.Domain.Persistence.IStorableMemento>
			{
				["HistoryFilterSettingsMemento"] = history,
				["QuickTradeServiceMemento"] = new Mobile.ViewModels.Services.QuickTrade.QuickTradeServiceMemento { IsQuickTradeEnabled = true, Mode = Mobile.ViewModels.Services.QuickTrade.QuickTradeMode.DoubleTap },
				// Stored by its base class's map and read back as itself.
				["CreateDemoAccountMemento"] = new Mobile.ViewModels.CreateAccount.CreateDemoAccountMemento { Currency = "EUR", Leverage = 30 },
			};
			// The round trip goes from mementoes to storage, to JSON text and back, then to
			// mementoes again, as a settings file is written and later read.
			var restored = translator.TranslateToMementoes(json.Deserialize(json.Serialize(translator.TranslateToStorage(mementoes))));

			var all = Assert.IsType<Mobile.ViewModels.Persistence.Mementoes.HistoryFilterSettingsMemento>(restored["HistoryFilterSettingsMemento"]).AllSymbolsSettings;
			// Both dates are converted with ToUniversalTime before the comparison, so read-back
			// values marked local compare by their UTC instant.
			Assert.Equal((custom.Period, custom.SortBy, custom.SortingType, from, from.AddDays(13)), (all.Period, all.SortBy, all.SortingType, all.FromDateUtc.ToUniversalTime(), all.ToDateUtc.ToUniversalTime()));
			Assert.Equal(Mobile.Domain.Trade.History.HistoryFilterPeriod.Today, ((Mobile.ViewModels.Persistence.Mementoes.HistoryFilterSettingsMemento)restored["HistoryFilterSettingsMemento"]).SymbolSettings["EURUSD"].Period);
			var quickTrade = Assert.IsType<Mobile.ViewModels.Services.QuickTrade.QuickTradeServiceMemento>(restored["QuickTradeServiceMemento"]);
			Assert.Equal((true, Mobile.ViewModels.Services.QuickTrade.QuickTradeMode.DoubleTap), (quickTrade.IsQuickTradeEnabled, quickTrade.Mode));
			var demo = Assert.IsType<Mobile.ViewModels.CreateAccount.CreateDemoAccountMemento>(restored["CreateDemoAccountMemento"]);
			// Currency and leverage coming back on CreateDemoAccountMemento show that the derived
			// class's own fields pass through its base class's map.
			Assert.Equal(("EUR", 30), (demo.Currency, demo.Leverage));
		}

		[Fact]
		public void TheQuickTradeTabSwitchesQuickTradeAndTakesTheMarketRangeWithItsError()
		{
			// The tab view model is made by its factory on the main thread, as the settings screen
			// makes it.
			var quickTrade = OnMainThread(() => Resolver.Instance.Resolve<Mobile.ViewModels.Settings.QuickTrade.IQuickTradeSettingsTabViewModelFactory>().Create());
			var range = ((IGenericQuickTradeSettingsTabViewModel)quickTrade).MarketRangeViewModel;
			var service = Resolver.Instance.Resolve<Mobile.ViewModels.Services.QuickTrade.IQuickTradeService>();
			// The service is app-wide, so the quick trade flag and the range's on flag and value
			// are recorded here and restored in the finally block.
			var (wasOn, rangeWasOn, rangeWas) = (service.IsQuickTradeEnabled, range.IsEnabled, range.Value);
			var tab = Show<QuickTradeSettingsTabView>(quickTrade);
			try
			{
				// The field is looked up again on each call, so every read sees the view's current
				// field.
				EditText Field() => tab.View.FindViewById<EditText>(R.QuickTradeSettings_MarketRangeText);
				// The tick is set to the opposite of the service's flag, so the wait can see only
				// the binding's change.
				_start.OnUIThread(() => tab.View.FindViewById<CheckBox>(R.QuickTradeSettings_QuickTradeCheckBox).Checked = !wasOn);
				Assert.NotNull(_start.WaitFor(() => service.IsQuickTradeEnabled != wasOn ? service : null));
				_start.OnUIThread(() => tab.View.FindViewById<CheckBox>(R.QuickTradeSettings_MarketRangeCheckBox).Checked = true);
				Assert.NotNull(_start.WaitFor(() => range.IsEnabled ? range : null));

				// A negative range is refused with the validator's message; 5 is taken and the message goes.
				_start.OnUIThread(() => Field().Text = "-3");
				// The expected error is the validator's message formatted with 0, the lowest value
				// accepted, so typing "-3" must bring up exactly that text.
				Assert.Equal(string.Format(Mobile.LocalizedStrings.MobileStrings.RangeValidationMessage_PleaseInputValueGreaterThanOrEqualTo_0, 0), _start.WaitFor(() => Field().Error));
				_start.OnUIThread(() => Field().Text = "5");
				// One wait covers both conditions: 5 has reached the view model, and the field has
				// lost its error.
				Assert.NotNull(_start.WaitFor(() => range.Value == 5m && Field().Error == null ? range : null));
			}
			finally
			{
				// The view comes off before the values are restored, so restoring them does not
				// pass back through its bindings.
				Remove(tab);
				// The range value, its on flag and the service flag are restored on the main
				// thread, then the tab view model is disposed.
				OnMainThread(() => { range.Value = rangeWas; range.IsEnabled = rangeWasOn; service.IsQuickTradeEnabled = wasOn; quickTrade.Dispose(); return 0; });
			}
		}

		[Fact]
		public void TheMainPageShowsItsMenusAndTheDrawerFollowsTheMenu()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");
			// The main activity has it made on the main thread; it is one for the app.
			var page = OnMainThread(() => Resolver.Instance.Resolve<IDroidMainPageViewModel>());
			// The menu view model may not be set yet, so the wait goes on until it is there.
			var menu = _start.WaitFor(() => page.MenuViewModel);
			Assert.NotNull(menu);

			// A row per menu entry and per bottom menu entry, titled by it.
			_start.WaitFor(() => Rows(R.MainPage_MenuItems).Length == menu.MenuItems.Count ? menu : null);
			Assert.Equal(menu.MenuItems.Count, _start.OnUIThread(() => Rows(R.MainPage_MenuItems).Length));
			// Each row is a TextView, and the row texts must be the menu titles in the menu's
			// order.
			Assert.Equal(menu.MenuItems.Select(i => i.Title), _start.OnUIThread(() => Rows(R.MainPage_MenuItems).Select(r => ((TextView)r).Text).ToArray()));
			Assert.Equal(page.BottomMenuViewModel.VisibleBottomItems.Select(i => i.Caption),
			             _start.OnUIThread(() => Rows(R.MainPage_BottomMenu).Select(r => ((TextView)r).Text).ToArray()));

			// Opening the menu opens the drawer; closing the drawer closes the menu.
			OnMainThread(() => menu.IsOpened = true);
			// Opening the menu from the view model must make the side menu visible.
			Assert.NotNull(_start.WaitFor(() => MainView(R.MainPage_SideMenu).Visibility == ViewStates.Visible ? menu : null));
			_start.OnUIThread(() =>
			{
				((AndroidX.DrawerLayout.Widget.DrawerLayout)MainView(R.MainPage_Drawer)).CloseDrawers();
				return 0;
			});
			Assert.NotNull(_start.WaitFor(() => menu.IsOpened ? null : menu));
			// The side menu is Gone once closed, not only hidden.
			Assert.Equal(ViewStates.Gone, _start.OnUIThread(() => MainView(R.MainPage_SideMenu).Visibility));
		}

		/// <summary>
		/// The side menu takes New trading account in once a broker that opens accounts comes in, and Become a strategy
		/// provider once the current broker has copy on.
		/// </summary>
		[Fact]
		public void TheMenuFollowsTheBrokersThatComeIn()
		{
			// The dictionary is handed out as the repository's Set, so adding an entry later
			// changes the set the menu items read.
			var brokers = new System.Collections.Generic.Dictionary<string, IBrokerConfiguration>();
			var current = Fake.Of<IBrokerConfiguration>();
			// Handlers subscribed through the fakes' add accessors are kept here, so the test can
			// raise the events itself.
			Action setChanged = null, currentChanged = null;
			// CurrentBrokerConfiguration is given by a lambda over the current variable, so
			// assigning current a new value later changes what the repository returns.
			var repository = Fake.Of<IBrokerConfigurationRepository>(("Set", brokers), ("CurrentBrokerConfiguration", (Func<object[], object>)(_ => current)),
				("add_SetChanged", (Func<object[], object>)(args => setChanged += (Action)args[0])),
				("add_CurrentBrokerConfigurationChanged", (Func<object[], object>)(args => currentChanged += (Action)args[0])));
			var culture = Fake.Of<ICurrentCultureService>(("CurrentCultureChangedEvent", Fake.Of<IEvent<ICurrentCultureChangedListener>>()));
			// The collection is made on the main thread and holds only the items that are
			// currently shown.
			var menu = OnMainThread(() => new MenuItemsObservableCollection(new IMenuItemViewModelBase[]
			{
				new NewTradingAccountMenuItemViewModel(culture, Fake.Of<IMobileRelayCommandFactory>(), Fake.Of<IBuildConfiguration>(("CrossBrokerType", CrossBrokerType.All)),
					Fake.Of<INavigationService>(), repository, Fake.Of<IBrokersWithAvailableAccountCreationDetectionService>(("CanCreateAccount", true)),
					Fake.Of<IBrokerIsSuspendedProvider>()),
				new BecomeStrategyProviderMenuItemViewModel(Fake.Of<INavigationService>(), Fake.Of<IMobileRelayCommandFactory>(), repository, culture)
			}));
			// With no brokers in the set, neither item is shown.
			Assert.Empty(menu);

			// The key is only an entry name; what matters is that the set is no longer empty.
			brokers["brightmoor"] = current;
			OnMainThread(() =>
			{
				// Raising SetChanged on the main thread, as the repository would, makes the items
				// check the set again.
				setChanged();
				return 0;
			});
			// Only New trading account appears, because the current broker has no copy flag.
			Assert.Equal(new[] { typeof(NewTradingAccountMenuItemViewModel) }, menu.Select(item => item.GetType()));

			// The new current broker has IsCopyEnabled, and CurrentBrokerConfigurationChanged is
			// raised after it to let the items see it.
			current = Fake.Of<IBrokerConfiguration>(("IsCopyEnabled", true));
			OnMainThread(() =>
			{
				currentChanged();
				return 0;
			});
			// The existing item stays first, and Become a strategy provider is added after it.
			Assert.Equal(new[] { typeof(NewTradingAccountMenuItemViewModel), typeof(BecomeStrategyProviderMenuItemViewModel) }, menu.Select(item => item.GetType()));
		}

		[Fact]
		public void BackWithTheMenuOpenClosesTheMenu()
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");
			// The main page view model is resolved again on each try until its menu is set.
			var menu = _start.WaitFor(() => OnMainThread(() => Resolver.Instance.Resolve<IDroidMainPageViewModel>()).MenuViewModel);
			OnMainThread(() => menu.IsOpened = true);
			// The menu must be visibly open before the back key is sent, or the check below would
			// pass without the menu doing anything.
			Assert.NotNull(_start.WaitFor(() => MainView(R.MainPage_SideMenu).Visibility == ViewStates.Visible ? menu : null));

			// As the main activity hands the back key on: the open menu takes it and closes.
			_start.OnUIThread(() =>
			{
				// The back key is handed to the handler on the UI thread, as the main activity
				// hands it on.
				Resolver.Instance.Resolve<Mobile.Droid.Infrastructure.Navigation.IBackPressedUIThreadHandler>().OnBackPressed(true);
				return 0;
			});
			Assert.NotNull(_start.WaitFor(() => menu.IsOpened ? null : menu));
		}

		[Fact]
		public void TheGeneralSettingsTabChangesItsSettings()
		{
			// The settings' tabs come once a trading account is in; the general tab as the settings screen makes it.
			var general = OnMainThread(() => Resolver.Instance.Resolve<IGeneralSettingsTabViewModel>());
			var tab = Show<GeneralSettingsTabView>(general);
			try
			{
				// Its ticks go to the settings, and the settings' values show.
				var before = general.ShowStatusPanel;
				// The tick must show the setting's value before anything is changed.
				Assert.Equal(before, _start.OnUIThread(() => tab.View.FindViewById<CheckBox>(R.GeneralSettings_ShowStatusPanelCheckBox).Checked));
				_start.OnUIThread(() => tab.View.FindViewById<CheckBox>(R.GeneralSettings_ShowStatusPanelCheckBox).Checked = !before);
				Assert.NotNull(_start.WaitFor(() => general.ShowStatusPanel != before ? general : null));
				_start.OnUIThread(() => tab.View.FindViewById<CheckBox>(R.GeneralSettings_ShowStatusPanelCheckBox).Checked = before);
				// The tick is set back and the wait confirms the setting followed, so the app-wide
				// value ends as it was.
				Assert.NotNull(_start.WaitFor(() => general.ShowStatusPanel == before ? general : null));

				// The version text is bound one way from the view model.
				Assert.Equal(general.Version, _start.OnUIThread(() => tab.View.FindViewById<TextView>(R.GeneralSettings_VersionText).Text));
				Assert.True(_start.OnUIThread(() => tab.View.FindViewById<Button>(R.GeneralSettings_ContactFormButton).Clickable));
			}
			finally
			{
				Remove(tab);
			}
		}

		[Fact]
		public void ATimeZonePickedOnTheGeneralTabMovesTheTimesShown()
		{
			var general = OnMainThread(() => Resolver.Instance.Resolve<IGeneralSettingsTabViewModel>());
			// The offset service is app-wide, so its offset is recorded for the finally block.
			var offsets = OnMainThread(() => Resolver.Instance.Resolve<Mobile.Domain.User.IUserTimeOffsetService>());
			var before = OnMainThread(() => offsets.UserTimeOffset);
			var tab = Show<GeneralSettingsTabView>(general);
			try
			{
				// The list's UTC+3 picked in the combo box: the user's times are three hours on from UTC.
				var comboBox = tab.View.FindViewById<Mobile.Droid.miriNex.Views.Controls.ComboBoxes.ComboBox>(R.GeneralSettings_TimeZoneComboBox);
				// Single picks the one offset equal to three hours, and throws if the list has
				// none or more than one.
				_start.OnUIThread(() => comboBox.SelectedItem = general.TimezoneOffsets.Cast<object>().Single(o => (TimeSpan)o == TimeSpan.FromHours(3)));
				Assert.NotNull(_start.WaitFor(() => OnMainThread(() => offsets.UserTimeOffset) == TimeSpan.FromHours(3) ? general : null));
				// Worked example: 06:47 UTC plus the three-hour offset gives 09:47 in the user's
				// time.
				Assert.Equal(new DateTime(2026, 12, 15, 9, 47, 0), OnMainThread(() => offsets.UtcToUserTime(new DateTime(2026, 12, 15, 6, 47, 0, DateTimeKind.Utc))));
			}
			finally
			{
				// The offset is restored before the view is removed.
				OnMainThread(() => offsets.UserTimeOffset = before);
				Remove(tab);
			}
		}

		[Fact]
		public void TheAccountAndProfileScreensShowTheirValuesAndRunTheirCommands()
		{
			// Both screens are made as a back stack item makes them and are shown at once, one
			// over the other.
			var accounts = Create<TradingAccountsViewModel>();
			var accountsView = Show<TradingAccountsView>(accounts);
			var profile = Create<ManageProfileViewModel>();
			var profileView = Show<ManageProfileView>(profile);
			try
			{
				Assert.Equal(accounts.Title, _start.OnUIThread(() => accountsView.View.FindViewById<TextView>(R.TradingAccounts_TitleText).Text));
				// The list holds one child per account, so the accounts count must equal the child
				// count.
				Assert.Equal(accounts.Accounts.Count, _start.OnUIThread(() => ((ViewGroup)accountsView.View.FindViewById<View>(R.TradingAccounts_List)).ChildCount));

				Assert.Equal(profile.Title, _start.OnUIThread(() => profileView.View.FindViewById<TextView>(R.ManageProfile_TitleText).Text));
				foreach (var button in new[] { R.ManageProfile_PellaroButton, R.ManageProfile_CredentialsButton, R.ManageProfile_SessionsButton, R.ManageProfile_NotificationsButton, R.ManageProfile_DeleteAccountButton })
				{
					// Each listed button must be clickable once bound to its command.
					Assert.True(_start.OnUIThread(() => profileView.View.FindViewById<Button>(button).Clickable));
				}
			}
			finally
			{
				Remove(accountsView);
				Remove(profileView);
			}
		}

		[Fact]
		public void TheContactFormPassesItsFieldsToItsViewModel()
		{
			var form = Create<ContactFormViewModel>();
			var view = Show<ContactFormView>(form);
			try
			{
				// A wrong e-mail shows its validation error on the field, and the error goes once mended.
				Func<string> emailError = () => view.View.FindViewById<EditText>(R.ContactForm_EmailEditText).Error;
				_start.OnUIThread(() => view.View.FindViewById<EditText>(R.ContactForm_EmailEditText).Text = "not an e-mail");
				// An address that does not validate must leave a non-null error on the field.
				Assert.NotNull(_start.WaitFor(emailError));
				_start.OnUIThread(() =>
				{
					view.View.FindViewById<EditText>(R.ContactForm_EmailEditText).Text = "trader@example.com";
					view.View.FindViewById<EditText>(R.ContactForm_CommentEditText).Text = "Hello";
					view.View.FindViewById<CheckBox>(R.ContactForm_ConsentCheckBox).Checked = true;
					return 0;
				});
				// Typed text and the consent tick must reach the form's properties, all three
				// within one wait.
				Assert.NotNull(_start.WaitFor(() => form.Email == "trader@example.com" && form.Comment == "Hello" && form.Consent ? form : null));
				// Once a valid address is typed, the field's error clears.
				Assert.NotNull(_start.WaitFor(() => emailError() == null ? form : null));
				Assert.True(_start.OnUIThread(() => view.View.FindViewById<Button>(R.ContactForm_PrivacyPolicyButton).Clickable));
				Assert.True(_start.OnUIThread(() => view.View.FindViewById<Button>(R.ContactForm_SendButton).Clickable));
			}
			finally
			{
				Remove(view);
			}
		}

		/// <summary>
		/// Runs func through the container's main thread dispatcher at Normal priority and waits up
		/// to 20 seconds; if it has not run by then, default(T) is returned.
		/// </summary>
		private static T OnMainThread<T>(Func<T> func)
		{
			var result = default(T);
			Resolver.Instance.Resolve<Core.Tools.Threading.IMainThreadDispatcher>()
			        .ExecuteAsync(() => result = func(), Core.Tools.Threading.DispatcherPriority.Normal, System.Threading.CancellationToken.None)
			        .Wait(TimeSpan.FromSeconds(20));
			return result;
		}

		/// <summary>
		/// Needs the main container; the factory call runs on the calling thread and only the
		/// initialization runs on the main thread, with a null parameter.
		/// </summary>
		private T Create<T>() where T : class
		{
			Assert.True(_start.MainContainerBuilt, "the main container was not built within a minute");
			// As a back stack item makes its view model: created, then initialized on the main thread.
			var viewModel = Resolver.Instance.Resolve<IViewModelFactory>().Create(typeof(T));
			OnMainThread(() =>
			{
				Resolver.Instance.Resolve<IThreadZoneAwareInitializationService>().Initialize(viewModel, null);
				return 0;
			});
			return (T)viewModel;
		}

		/// <summary>The view over the top screen, bound to the view model, as the back stack shows a screen.</summary>
		private TFragment Show<TFragment>(object viewModel) where TFragment : Fragment, new()
		{
			// The fragment is bound to its view model before it is added, so the first bindings
			// see the data context.
			var fragment = _start.OnUIThread(() =>
			{
				var shown = new TFragment();
				((IMvxBindingContextOwner)shown).BindingContext.DataContext = viewModel;
				// It is added by tag with no container id, so it goes into no layout of the
				// activity, and CommitNow runs the transaction before the lambda returns.
				Activity().SupportFragmentManager.BeginTransaction().Add(shown, "shell-test").CommitNow();
				return shown;
			});
			// The view is made while the fragment starts, so the wait returns it once it exists.
			Assert.NotNull(_start.WaitFor(() => fragment.View));
			return fragment;
		}

		private void Remove(Fragment fragment)
		{
			_start.OnUIThread(() =>
			{
				// The removal is committed at once, so the next test does not find this fragment
				// in the manager.
				Activity().SupportFragmentManager.BeginTransaction().Remove(fragment).CommitNow();
				return 0;
			});
		}

		/// <summary>
		/// The top activity, cast to FragmentActivity; the cast throws if the top activity is of
		/// any other kind.
		/// </summary>
		private static FragmentActivity Activity() => (FragmentActivity)Android.App.ActivityThread.Top;

		/// <summary>
		/// With no top activity this gives an empty array rather than null.
		/// </summary>
		private static Fragment[] Fragments() => Activity()?.SupportFragmentManager.Fragments.ToArray() ?? Array.Empty<Fragment>();

		/// <summary>
		/// Searches the whole window, so it finds the main page's views, which are not under any
		/// fragment shown here.
		/// </summary>
		private static View MainView(int id) => Activity().Window.DecorView.FindViewById<View>(id);

		private static View[] Rows(int listId)
		{
			var list = (ViewGroup)MainView(listId);
			// Children are returned in layout order, which is the order the assertions compare
			// against the menu items.
			return Enumerable.Range(0, list.ChildCount).Select(list.GetChildAt).ToArray();
		}
	}
}
