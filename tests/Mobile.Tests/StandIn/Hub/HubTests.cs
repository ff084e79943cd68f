using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Application;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.AgreementConfirmation;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Connection;
using Mobile.Domain.EconomicCalendar.Repositories;
using Mobile.Domain.EconomicCalendar.TimeFilter;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Services.Navigation;
using Android.App;
using Android.Widget;
using Mobile.Droid.miriNex;
using Server;
using Xunit;
using Resource = Mobile.Droid.miriNex.Resource;

namespace Mobile.Tests.StandIn.Hub
{
	/// <summary>
	/// The hub's jobs through the app's own repositories and services (as the start joins them) against the stand-in
	/// server started in this process: cloud watchlists, price alerts, the licence agreement, a symbol's news and new accounts; each
	/// signs a new user up.
	/// </summary>
	[Collection("Root resolver")]
	public class HubTests : HubTestsBase, IClassFixture<StandInAppFixture>
	{
		public HubTests(StandInAppFixture stand) : base(stand)
		{
		}

		[Fact]
		public void AWatchlistIsCreatedGetsTwoSymbolsLosesOneAndIsKeptByTheHub()
		{
			var cloud = Get<ICloudWatchlistService>();
			var email = SignUp();
			// The lists are kept per broker: that of the demo account the app creates after sign-up.
			var brokerName = Wait(() => User(email).Accounts.FirstOrDefault()).BrokerName;
			var key = Guid.NewGuid().ToString();

			var version = Send(() => cloud.CreateWatchList(new CIdCloudWatchlist(key, 1, "Majors", brokerName, new CIdCloudWatchlistItem[0]))).Result.Version;
			foreach (var symbols in new[] { new[] { "EURUSD" }, new[] { "EURUSD", "GBPUSD" }, new[] { "GBPUSD" } })
			{
				var items = symbols.Select((symbol, index) => new CIdCloudWatchlistItem(index, symbol)).ToArray();
				version = Send(() => cloud.UpdateWatchList(new CIdCloudWatchlist(key, version, 1, "Majors", brokerName, items))).Result.Version;
			}
			// An edit of an older version than the hub's is refused.
			Assert.False(_stand.OnMainThread(() => AsTask(cloud.UpdateWatchList(new CIdCloudWatchlist(key, 1, 1, "Old", brokerName, new CIdCloudWatchlistItem[0])))).Succeed);

			// The hub keeps it: a restarted server reads it from its data, and the next session finds it.
			Assert.Equal(version, new ServerState(_stand.Server.State.DataFolder, StandInServerFixture.Address).FindUser(email).Hub.Cloud.Single(item => item.Key == key).Version);
			var list = Assert.Single(Send(() => cloud.GetAllWatchLists(brokerName)).Result, item => item.Key == key);
			Assert.Equal("Majors", list.Name);
			Assert.Equal(new[] { "GBPUSD" }, list.Symbols.Select(item => item.SymbolName));
		}

		[Fact]
		public void APriceAlertIsCreatedEditedAndFiresWhenTheQuoteCrossesItAndAnotherIsDeleted()
		{
			var service = Get<IPriceAlertService>();
			var alerts = Get<ICIdPriceAlertsRepository>();
			var email = SignUp();
			var market = _stand.Server.State.Get<Market>();
			var eurUsd = MarketData.Symbols.Single(symbol => symbol.Name == "EURUSD");
			var bid = market.GetQuote(eurUsd.Id).Bid / 100000m;
			IPriceAlert fired = null;
			Main(() => alerts.PriceAlertTriggered += alert => fired = alert);

			var id = _stand.OnMainThread(() => service.AddPriceAlertAsync("EURUSD", QuoteType.Bid, ConditionType.GreaterOrEqual, bid * 2,
				"far above", true, PublicCancellationToken.None)).Value;
			var other = _stand.OnMainThread(() => service.AddPriceAlertAsync("EURUSD", QuoteType.Bid, ConditionType.LessOrEqual, bid / 2,
				"far below", true, PublicCancellationToken.None)).Value;
			Wait(() => Main(() => alerts.Notifications.Count(alert => alert.Id == id || alert.Id == other)) == 2);

			// Prices travel with five decimals.
			var target = Math.Round(bid * 1.5m, 5);
			var edited = _stand.OnMainThread(() => service.UpdatePriceAlertAsync(Alert(alerts, id), target, ConditionType.GreaterOrEqual,
				PublicCancellationToken.None));
			Assert.True(edited);
			Wait(() => Main(() => Alert(alerts, id)?.Price) == target);
			_stand.OnMainThread(async () =>
			{
				await service.RemovePriceAlertAsync(Alert(alerts, other), PublicCancellationToken.None);
				return true;
			});
			Wait(() => Main(() => Alert(alerts, other)) == null);
			Assert.DoesNotContain(User(email).Hub.PriceAlerts, alert => alert.Id == other);
			Assert.Null(fired);

			var above = (long)(bid * 1.6m * 100000);
			market.SetQuote(eurUsd.Id, above, above + 10);

			Wait(() => fired);
			Assert.Equal(id, fired.Id);
			Assert.Equal(target, fired.Price);
			Wait(() => Main(() => Alert(alerts, id)) == null);
			Assert.Empty(User(email).Hub.PriceAlerts);
		}

		[Fact]
		public void TheLicenceIsDueForANewUserAndNotAfterConfirming()
		{
			var agreements = Get<IAgreementConfirmationRepository>();
			var email = SignUp();
			Wait(() => Main(() => agreements.IsReady && agreements.GetAgreementsForConfirmation().Contains(AgreementType.Eula)));

			_stand.OnMainThread(async () =>
			{
				await agreements.ConfirmAgreementAsync(AgreementType.Eula, PublicCancellationToken.None);
				return true;
			});
			Assert.Contains(ProtoCIDAgreementType.Term, User(email).ConfirmedAgreements);

			Assert.DoesNotContain(AgreementType.Eula, Main(() => agreements.GetAgreementsForConfirmation().ToArray()));
			// The hub lists nothing more to confirm, as the next session asks it.
			var communicator = Get<ICIdCommunicator>();
			var next = _stand.OnMainThread(() => communicator.SendRequestAsTask<ProtoCIDAgreementConfirmationListRes>(
				new ProtoCIDAgreementConfirmationListReq(), CancellationToken.None));
			Assert.True(next.Succeed);
			Assert.Empty(next.Response.AgreementType);
		}

		[Fact]
		public void TheNewsOfASymbolListAndOneOpensWithItsDescription()
		{
			var calendar = Get<IEconomicCalendarRepository>();
			SignUp();
			Wait(() => Main(() => calendar.IsReady));

			// The news timeline first asks for every event, with no end date.
			var list = _stand.OnMainThread(() => calendar.GetAsync("EUR", "USD", DateTimeFilter.Everywhere, false, PublicCancellationToken.None));

			Assert.True(list.Succeed);
			Assert.NotEmpty(list.Events);
			Assert.All(list.Events, item => Assert.Contains(item.Currency, new[] { "EUR", "USD" }));
			Assert.Equal(list.Events.OrderBy(item => item.UtcDateTime), list.Events);
			var chosen = list.Events.First();
			var opened = _stand.OnMainThread(() => calendar.GetByIdAsync(chosen.Currency, chosen.Id, chosen.UtcDateTime, false, PublicCancellationToken.None));
			Assert.True(opened.Succeed);
			Assert.Equal(chosen.Name, opened.EventInfo.Name);
			Assert.False(string.IsNullOrEmpty(opened.EventInfo.Description));
		}

		/// <summary>The currency, leverage and type (and a demo account's deposit) picked from the combo boxes of the new demo and live account forms reach the hub with the new account, which the app lists with that type; the app then trades on it, a demo account from the balance chosen.</summary>
		[Theory]
		[InlineData(false, "EUR")]
		[InlineData(true, "GBP")]
		public void ANewAccountHasTheCurrencyLeverageAndDepositChosenOnItsForm(bool live, string currency)
		{
			var email = SignUp();
			Wait(() => User(email).Accounts.FirstOrDefault());
			// The form opens as the menu's New demo account and New live account open it.
			var demoPage = Get<IOpenDemoAccountPageService>();
			var livePage = Get<IOpenLiveAccountPageService>();
			Wait(() => Main(() => demoPage.IsReady && livePage.IsReady));
			Main(() =>
			{
				if (live)
					livePage.ShowOpenLiveAccountPage();
				else
					demoPage.ShowOpenDemoAccountPage();
			});
			var top = Get<ITopViewModelService>();
			var form = Wait(() => Main(() => top.NavigatableViewModel switch
			{
				ICreateDemoAccountViewModel page => page.FormViewModel,
				ICreateLiveAccountViewModel page => (ICreateAccountFormViewModel)page.FormViewModel,
				_ => null
			}));

			Choose(Resource.Id.CreateAccount_CurrencyComboBox, currency);
			Choose(Resource.Id.LeverageComboBox, "1:200");
			Choose(Resource.Id.AccountTypeComboBox, "Netting");
			Wait(() => Main(() => form.Currency == currency && form.AdvancedAccountSettingsViewModel.Leverage.Value == 200
				&& form.AdvancedAccountSettingsViewModel.SelectedAccountArrangementType.Value == AccountArrangementType.Netting && form.CreateAccountCommand.CanExecute()));
			if (!live)
			{
				// Picked once the currency has come through: a new currency makes the deposit's view model anew.
				Choose(Resource.Id.CreateAccount_DepositComboBox, "50 000");
				Wait(() => Main(() => ((ICreateDemoAccountFormViewModel)form).DepositViewModel.Value == 50_000m && form.CreateAccountCommand.CanExecute()));
			}
			Main(form.CreateAccountCommand.Execute);

			var account = Wait(() => User(email).Accounts.Skip(1).FirstOrDefault());
			Assert.Equal((live, currency, 200, true), (account.Live, account.DepositCurrency, account.Leverage, account.Netted));
			var accounts = Get<Mobile.Domain.Repositories.Account.IVisibleLinkedAccountRepository>();
			Assert.Equal(AccountType.Netted, Wait(() => Main(() => accounts.Accounts.FirstOrDefault(listed => listed.TraderLogin == account.Login)))?.AccountType);
			Wait(() => _stand.Server.State.Connections.Any(connection => connection.Kind == ConnectionKind.Trading && connection.Account == account));
			if (!live)
			{
				Assert.Equal(50_000_00L, account.Balance);
			}
		}

		/// <summary>A name typed on the account's row and Done rename the account at the hub, which keeps it, and the row's title shows it; a too long name and an empty name are refused and the name stays.</summary>
		[Fact]
		public void AnAccountIsRenamedOnItsRowAndAnEmptyNameIsRefused()
		{
			var email = SignUp();
			var account = Wait(() => User(email).Accounts.FirstOrDefault());
			var screen = AccountsScreen();
			try
			{
				// A name of 200 characters or more shows the validator's message on the field and disables Done until a valid name is typed.
				var row = Row(screen, $"Demo - {account.Login}");
				_stand.App.OnUIThread(() => row.FindViewById<EditText>(Resource.Id.TradingAccountsItem_NameEditText).Text = new string('x', 210));
				Assert.NotNull(_stand.App.WaitFor(() => row.FindViewById<EditText>(Resource.Id.TradingAccountsItem_NameEditText).Error == "Account name should contain less than 200 characters."
					&& !row.FindViewById(Resource.Id.TradingAccountsItem_RenameButton).Enabled ? row : null));
				Type(row, "Savings");
				Wait(() => account.Name == "Savings");
				Type(Row(screen, "Demo - Savings"), "");
				Thread.Sleep(1000);
				Assert.NotNull(Row(screen, "Demo - Savings"));
				Assert.Equal("Savings", new ServerState(_stand.Server.State.DataFolder, StandInServerFixture.Address).FindUser(email).Accounts.Single().Name);
			}
			finally
			{
				CloseAccountsScreen();
			}
		}

		/// <summary>Hide on the account's row hides it at the hub (the button shows it selected, sharing is no longer offered); a second tap shows it again.</summary>
		[Fact]
		public void AnAccountIsHiddenOnItsRowAndShownAgain()
		{
			var email = SignUp();
			var account = Wait(() => User(email).Accounts.FirstOrDefault());
			var screen = AccountsScreen();
			try
			{
				var title = $"Demo - {account.Login}";
				foreach (var hidden in new[] { true, false })
				{
					Tap(Row(screen, title), Resource.Id.TradingAccountsItem_HideButton);
					Wait(() => account.IsHidden == hidden);
					Assert.NotNull(_stand.App.WaitFor(() => FindRow(screen, title) is { } row && row.FindViewById(Resource.Id.TradingAccountsItem_HideButton).Selected == hidden
						&& row.FindViewById(Resource.Id.TradingAccountsItem_ShareButton).Visibility == (hidden ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible) ? row : null));
				}
			}
			finally
			{
				CloseAccountsScreen();
			}
		}

		/// <summary>Hide on the account's row drops it from the side menu's account picker at once; a second tap lists it there again.</summary>
		[Fact]
		public void TheSideMenuPickerDropsAHiddenAccountAndListsItWhenShownAgain()
		{
			var email = SignUp();
			var account = Wait(() => User(email).Accounts.FirstOrDefault());
			var page = Get<Mobile.Droid.ViewModels.Main.IDroidMainPageViewModel>();
			bool Listed() => _stand.App.OnUIThread(() => page.MenuViewModel?.NavigationHeaderViewModel.LinkedAccountsSelectorViewModel.Accounts
				.Any(item => (item as Mobile.ViewModels.Accounts.Selector.ILinkedAccountViewModel)?.Account?.TraderLogin == account.Login) == true);
			Wait(Listed);
			var screen = AccountsScreen();
			try
			{
				foreach (var hidden in new[] { true, false })
				{
					Tap(Row(screen, $"Demo - {account.Login}"), Resource.Id.TradingAccountsItem_HideButton);
					Wait(() => account.IsHidden == hidden);
					Wait(() => Listed() != hidden);
				}
			}
			finally
			{
				if (account.IsHidden)
				{
					Tap(Row(screen, $"Demo - {account.Login}"), Resource.Id.TradingAccountsItem_HideButton);
					Wait(() => !account.IsHidden);
				}
				CloseAccountsScreen();
			}
		}

		/// <summary>
		/// Share on the owner's row, with another signed-up user's e-mail, gives that user the account, which their accounts
		/// screen lists as shared by the owner; Revoke access on the owner's row and Decline access on theirs, each confirmed,
		/// take it back.
		/// </summary>
		[Fact]
		public void ADemoAccountSharedWithAnotherUserIsListedForThemRevokedByItsOwnerAndDeclinedByThem()
		{
			var partner = SignUp();
			var owner = SignUp();
			var account = Wait(() => User(owner).Accounts.FirstOrDefault());
			var screen = AccountsScreen();
			try
			{
				var title = $"Demo - {account.Login}";
				Share(screen, title, partner);
				Tap(Row(screen, "Account shared with " + partner), Resource.Id.TradingAccountsItem_RevokeButton);
				Confirm();
				Wait(() => account.SharedWith == null);
				Assert.NotNull(_stand.App.WaitFor(() => FindRow(screen, title)?.FindViewById(Resource.Id.TradingAccountsItem_ShareButton) is { Visibility: Android.Views.ViewStates.Visible } share ? share : null));

				Share(screen, title, partner);
				CloseAccountsScreen();
				var connections = Get<IConnectionManager>();
				Assert.True(_stand.OnMainThread(() => connections.LoginToCIdWithCredentials(partner, "Passw0rd!", false)).Succeed);
				screen = AccountsScreen();
				Tap(Row(screen, "Account shared by " + User(owner).Nickname), Resource.Id.TradingAccountsItem_DeclineButton);
				Confirm();
				Wait(() => account.SharedWith == null);
				Assert.NotNull(_stand.App.WaitFor(() => FindRow(screen, title) == null ? screen : null));
			}
			finally
			{
				CloseAccountsScreen();
			}
		}

		private Mobile.ViewModels.Accounts.TradingAccountsViewModel _accounts;

		/// <summary>Manage trading accounts, opened as the side menu opens it.</summary>
		private Android.Views.View AccountsScreen()
		{
			var navigation = Get<INavigationService>();
			Main(() => navigation.Push(typeof(Mobile.ViewModels.Accounts.TradingAccountsViewModel)));
			var screen = Views.ScreenHost.Find<Mobile.Droid.miriNex.Views.Accounts.TradingAccountsView>(_stand.App);
			_accounts = _stand.App.OnUIThread(() => screen.DataContext);
			return _stand.App.OnUIThread(() => screen.View);
		}

		private void CloseAccountsScreen()
		{
			var navigation = Get<INavigationService>();
			Main(() => navigation.TryDisposeAndClose(_accounts));
		}

		/// <summary>The row of the accounts screen whose title or sharing line shows that text, once there (null when it does not come).</summary>
		private Android.Views.View Row(Android.Views.View screen, string text) => _stand.App.WaitFor(() => FindRow(screen, text), 10);

		private static Android.Views.View FindRow(Android.Views.View screen, string text)
		{
			var list = screen.FindViewById<Android.Views.ViewGroup>(Resource.Id.TradingAccounts_List);
			return Enumerable.Range(0, list.ChildCount).Select(list.GetChildAt).FirstOrDefault(row =>
				row.FindViewById<TextView>(Resource.Id.TradingAccountsItem_TitleText).Text == text || row.FindViewById<TextView>(Resource.Id.TradingAccountsItem_SharingText).Text == text);
		}

		/// <summary>A view with that id in a shown activity or a dialog over it, the top one first, once there.</summary>
		private Android.Views.View Shown(int id) => _stand.App.WaitFor(() => ActivityThread.Activities.Reverse().Select(activity => activity.FindViewById(id)).FirstOrDefault(view => view is { Enabled: true }));

		private void Tap(Android.Views.View row, int buttonId) => Assert.True(_stand.App.OnUIThread(() => row.FindViewById(buttonId).PerformClick()));

		/// <summary>A name typed in the row's name field, then Done.</summary>
		private void Type(Android.Views.View row, string name)
		{
			_stand.App.OnUIThread(() => row.FindViewById<EditText>(Resource.Id.TradingAccountsItem_NameEditText).Text = name);
			Assert.NotNull(_stand.App.WaitFor(() => row.FindViewById(Resource.Id.TradingAccountsItem_RenameButton) is { Enabled: true } done ? done : null));
			Tap(row, Resource.Id.TradingAccountsItem_RenameButton);
		}

		/// <summary>Share on the row, the e-mail typed in the share dialog, Next, then Share to acknowledge; the hub shares it.</summary>
		private void Share(Android.Views.View screen, string title, string email)
		{
			Tap(Row(screen, title), Resource.Id.TradingAccountsItem_ShareButton);
			var field = (EditText)Shown(Resource.Id.ShareAccount_EmailOrIdEditText);
			_stand.App.OnUIThread(() => field.Text = email);
			foreach (var button in new[] { Resource.Id.ShareAccount_NextButton, Resource.Id.ShareAccount_ShareButton })
				Assert.True(_stand.App.OnUIThread(Shown(button).PerformClick));
			Assert.NotNull(Row(screen, "Account shared with " + email));
		}

		/// <summary>OK on the confirmation dialog shown over the screen.</summary>
		private void Confirm() =>
			Assert.True(_stand.App.OnUIThread(Shown(Resource.Id.ConfirmationOkButton).PerformClick));

		/// <summary>A tap on the combo box with that id on screen, then on the row of its pop-up list that shows that text.</summary>
		private void Choose(int comboBoxId, string text)
		{
			var app = _stand.App;
			var box = app.WaitFor(() => ActivityThread.Top?.FindViewById(comboBoxId) is { Clickable: true } shown ? shown : null);
			app.OnUIThread(box.PerformClick);
			var row = app.WaitFor(() => ListPopupWindow.Showing.LastOrDefault()?.ListView is { } list
				? Enumerable.Range(0, list.ChildCount).Select(list.GetChildAt).FirstOrDefault(item => item.FindViewById<TextView>(Resource.Id.ComboBoxItemTextView)?.Text == text)
				: null);
			Assert.True(app.OnUIThread(row.PerformClick));
		}

		[Fact]
		public void TheAlertsTabShowsTheNotificationListsAlertsAndMarginCallsAndSendsTheirChanges()
		{
			var email = SignUp();
			var tab = Views.ScreenHost.Create<Mobile.ViewModels.Settings.Alerts.IAlertsSettingsTabViewModel>();
			var settings = tab.CurrentTradeAccountNotificationsSettings;
			Wait(() => Main(() => settings.Alerts != null && settings.MarginCallAlerts != null));
			try
			{
				var view = Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Settings.AlertsSettingsTabView>(_stand.App, tab).View;

				// A row per alert type of the list (and the statements), a row per margin call with its level (read on the
				// UI thread).
				string[] Rows(int listId, int textId)
				{
					var list = view.FindViewById<Android.Views.ViewGroup>(listId);
					return Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<Android.Widget.TextView>(textId).Text).ToArray();
				}

				var alerts = _stand.App.WaitFor(() => Rows(Resource.Id.AlertsSettings_AlertsList, Resource.Id.AlertsSettingsRow_TitleText) is { Length: 8 } rows ? rows : null);
				Assert.Equal(new[] { "Take profit", "Stop loss" }, alerts.Take(2));
				Assert.Contains("Email statements", alerts);
				Assert.Equal(new[] { "Margin call 1", "Margin call 2", "Margin call 3" },
					_stand.App.OnUIThread(() => Rows(Resource.Id.AlertsSettings_MarginCallsList, Resource.Id.AlertsSettingsRow_TitleText)));
				Assert.Equal(new[] { "200%", "100% (Trading restricted)", "50%" },
					_stand.App.OnUIThread(() => Rows(Resource.Id.AlertsSettings_MarginCallsList, Resource.Id.ComboBoxItemTextView)));
				var takeProfitEmail = _stand.App.OnUIThread(() => view.FindViewById<Android.Views.ViewGroup>(Resource.Id.AlertsSettings_AlertsList).GetChildAt(0)
					.FindViewById<Android.Widget.CheckBox>(Resource.Id.AlertsSettingsRow_EmailCheckBox));
				Assert.True(_stand.App.OnUIThread(() => takeProfitEmail.Checked));

				// An e-mail switched off and another level chosen are sent to the hub.
				_stand.App.OnUIThread(() => takeProfitEmail.PerformClick());
				var marginCall = Main(() => settings.MarginCallAlerts.Cast<Mobile.Droid.ViewModels.Settings.Alerts.MarginCallEmailAlertViewModel>().ElementAt(1));
				Main(() => marginCall.SelectedMarginLevel = marginCall.DefaultMarginLevels.Single(level => level.Level == 150m));
				Wait(() => User(email).Hub.Notifications.TryGetValue((int)ProtoCHNotificationType.TakeProfit, out var takeProfit) && !takeProfit.SendEmail);
				Wait(() => User(email).Hub.MarginCalls.TryGetValue((int)ProtoCHNotificationType.MarginLevelThreshold2, out var level) && level == 150);
				// The switch keeps what the hub now holds once the app hears the answer.
				Thread.Sleep(1000);
				Assert.False(_stand.App.OnUIThread(() => takeProfitEmail.Checked));
			}
			finally
			{
				Views.ScreenHost.CloseAll(_stand.App);
				Main(() => ((Mobile.Droid.ViewModels.Settings.Alerts.DroidAlertsSettingsTabViewModel)tab).Dispose());
			}
		}

		/// <summary>The statements switch shows the hub's daily status e-mail (on for a new user); switched off, the hub keeps it off, and the
		/// switch reads off again when the tab is made anew, as after a restart.</summary>
		[Fact]
		public void TheEmailStatementsSwitchShowsWhatTheHubKeepsAndWritesIt()
		{
			var email = SignUp();
			// Read on the UI thread, as WaitFor reads.
			string Subtitle(Android.Views.View view) => StatementsRow(view).FindViewById<TextView>(Resource.Id.AlertsSettingsRow_SubtitleText).Text;
			var view = ShowAlertsTab(out var tab);
			try
			{
				Assert.NotNull(_stand.App.WaitFor(() => Subtitle(view) == "Email: on" ? "" : null));
				_stand.App.OnUIThread(() => StatementsRow(view).FindViewById<CheckBox>(Resource.Id.AlertsSettingsRow_EmailCheckBox).PerformClick());
				Wait(() => User(email).Hub.Notifications.TryGetValue((int)ProtoCHNotificationType.DailyAccountStatus, out var status) && !status.SendEmail);
				Assert.NotNull(_stand.App.WaitFor(() => Subtitle(view) == "Email: off" ? "" : null));
			}
			finally
			{
				CloseAlertsTab(tab);
			}
			view = ShowAlertsTab(out tab);
			try
			{
				Assert.NotNull(_stand.App.WaitFor(() => Subtitle(view) == "Email: off" ? "" : null));
			}
			finally
			{
				CloseAlertsTab(tab);
			}
		}

		private Android.Views.View ShowAlertsTab(out Mobile.ViewModels.Settings.Alerts.IAlertsSettingsTabViewModel tab)
		{
			tab = Views.ScreenHost.Create<Mobile.ViewModels.Settings.Alerts.IAlertsSettingsTabViewModel>();
			var settings = tab.CurrentTradeAccountNotificationsSettings;
			Wait(() => Main(() => settings.Alerts != null));
			var view = Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Settings.AlertsSettingsTabView>(_stand.App, tab).View;
			Assert.NotNull(_stand.App.WaitFor(() => StatementsRow(view)));
			return view;
		}

		private void CloseAlertsTab(Mobile.ViewModels.Settings.Alerts.IAlertsSettingsTabViewModel tab)
		{
			Views.ScreenHost.CloseAll(_stand.App);
			Main(() => ((Mobile.Droid.ViewModels.Settings.Alerts.DroidAlertsSettingsTabViewModel)tab).Dispose());
		}

		/// <summary>The alerts list's "Email statements" row (read on the UI thread).</summary>
		private static Android.Views.View StatementsRow(Android.Views.View view)
		{
			var list = view.FindViewById<Android.Views.ViewGroup>(Resource.Id.AlertsSettings_AlertsList);
			return Enumerable.Range(0, list.ChildCount).Select(list.GetChildAt)
				.FirstOrDefault(row => row.FindViewById<TextView>(Resource.Id.AlertsSettingsRow_TitleText)?.Text == "Email statements");
		}
	}

	public abstract class HubTestsBase
	{
		private const string Password = "Passw0rd!";
		protected readonly StandInAppFixture _stand;

		protected HubTestsBase(StandInAppFixture stand)
		{
			_stand = stand;
			Assert.True(_stand.App.MainContainerBuilt, "the main container was not built within a minute");
		}

		protected T Get<T>() => Main(() => Resolver.Instance.Resolve<T>());

		protected string SignUp()
		{
			var email = "hub-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
			var connections = Get<IConnectionManager>();
			var result = _stand.OnMainThread(() => connections.SignUpToCId(email, Password, false));
			Assert.True(result.Succeed, result.Error?.Description);
			return email;
		}

		/// <summary>Sends through the app's service on its main thread and waits for a successful result.</summary>
		protected T Send<T>(Func<IPromise<T>> send) where T : IPromiseResult
		{
			var result = _stand.OnMainThread(() => AsTask(send()));
			Assert.True(result.Succeed);
			return result;
		}

		protected User User(string email) => _stand.Server.State.FindUser(email);

		protected static IPriceAlert Alert(ICIdPriceAlertsRepository alerts, long id) => alerts.Notifications.FirstOrDefault(alert => alert.Id == id);

		protected T Main<T>(Func<T> read) => _stand.OnMainThread(() => Task.FromResult(read()));

		protected void Main(Action action) => Main(() =>
		{
			action();
			return true;
		});

		protected static Task<T> AsTask<T>(IPromise<T> promise) where T : IPromiseResult
		{
			var done = new TaskCompletionSource<T>();
			promise.OnCompleted(result => done.TrySetResult(result));
			return done.Task;
		}

		protected static void Wait(Func<bool> condition, int seconds = 60) => Assert.True(Wait(() => condition() ? "" : null, seconds) != null, "timed out");

		protected static T Wait<T>(Func<T> find, int seconds = 60) where T : class
		{
			for (var waited = 0; waited < seconds * 1000; waited += 200)
			{
				var found = find();
				if (found != null)
				{
					return found;
				}

				Thread.Sleep(200);
			}

			return null;
		}
	}
}
