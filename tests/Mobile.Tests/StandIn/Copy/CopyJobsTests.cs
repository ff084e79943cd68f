/*
 * Runs copy trading, KYC, invite, partner, events feed and funds jobs through services resolved
 * from the app, against server state kept in this process. Each test can therefore act through the
 * app and then read or change the server's data directly (_app.Server.State, _app.User,
 * _app.Account) to check the outcome. One fixture serves the whole collection, so all tests share
 * one signed-in user and account. Every copying a test starts is stopped again, and the invited
 * count is brought back to 1, so other tests start from the same data. App calls run on the main
 * thread through OnMain, tasks and promises are awaited through Await and AwaitPromise, and
 * WaitFor reads a value again until it meets a condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Copy.Positions;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.CId.Account;
using Mobile.Infrastructure.Blotter.Items;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Details;
using Mobile.LocalizedStrings;
using Core.Protobuf.Server.Common;
using Server;
using Xunit;

namespace Mobile.Tests.StandIn.Copy
{
	/// <summary>
	/// The copy, KYC, invite and events-feed jobs through the app's own services, signed in to the stand-in server
	/// in this process (the user and the account that the fixture gives).
	/// </summary>
	[Collection(CopyStandInFixture.Collection)]
	public class CopyJobsTests
	{
		/// <summary>
		/// The shared fixture: the app's container, the server state, and the signed-in user and
		/// account.
		/// </summary>
		private readonly CopyStandInFixture _app;

		public CopyJobsTests(CopyStandInFixture app)
		{
			_app = app;
		}

		[Fact]
		public void ProvidersAreListedThroughTheFilterAndSortedByRoi()
		{
			var storage = _app.Resolve<IStrategyProvidersFilterSettingsStorage>();
			var repository = _app.Resolve<IFilteredStrategyProviderRepository>();
			// Lists live providers only, sorted by future profit rate, highest first.
			var live = Settings(StrategyProviderAccountType.Live, StrategyProvidersSortingType.FutureProfitRateDescending);
			// Settings are applied on the main thread, where the repository reacts to them.
			_app.OnMain(() => storage.ApplySettings(live));

			var book = CopyBook.Of(_app.Server.State);
			var now = CopyBook.Now;
			// The expected order is computed from server data on its own: live providers by
			// CopyBook.Roi from their creation to one fixed now, highest first.
			var expected = book.Providers.Where(p => p.Live).OrderByDescending(p => CopyBook.Roi(p, p.CreatedMs, now)).Select(p => p.Id).ToArray();
			// Returns the listed ids once they equal the expected ids in the same order.
			var listed = _app.WaitFor(() => repository.StrategyProviders.Select(p => p.Id).ToArray(), ids => ids.SequenceEqual(expected));

			Assert.Equal(expected, listed);
			// The filter must exclude at least one provider and leave more than one to sort.
			// Otherwise the order check would prove nothing.
			Assert.True(expected.Length > 1 && expected.Length < book.Providers.Count);
		}

		[Fact]
		public void CopyRequestsOpenStepByStepUpToPlantStatusesAndFavourites()
		{
			// These repositories are resolved only for the effect of creating them, and the
			// results are not kept.
			_app.Resolve<IFilteredStrategyProviderRepository>();
			_app.Resolve<IFollowerRepository>();
			// The plant of the fixture's account must report Copy.
			var plantStatus = _app.Await(() => _app.Resolve<IPlantStatusProvider>().GetPlantStatusAsync(_app.Account.PlantId, PublicCancellationToken.None));

			Assert.Equal(PlantStatus.Copy, plantStatus);
			var reader = _app.Resolve<ICopyAvailableRequestsStatusReader>();
			// Waits until the available-requests status is Loaded.
			Assert.Equal(AvailableStatus.Loaded, _app.WaitFor(() => reader.Status, status => status == AvailableStatus.Loaded));
			Assert.True(_app.Resolve<Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IFavoriteStrategyProviderLoader>().IsReady);
		}

		[Fact]
		public void OneProviderIsFavouredListedAmongTheFavouritesAndUnfavouredByASecondToggle()
		{
			var favourites = _app.Resolve<IFavoriteStrategyProviderRepository>();
			var strategies = _app.Resolve<IFilteredStrategyProviderRepository>();
			_app.OnMain(() => _app.Resolve<IStrategyProvidersFilterSettingsStorage>()
				.ApplySettings(Settings(StrategyProviderAccountType.All, StrategyProvidersSortingType.FutureProfitRateDescending)));
			// With the All filter applied, waits until provider 503 appears in the strategies
			// list.
			var provider = _app.WaitFor(() => strategies.StrategyProviders.FirstOrDefault(p => p.Id == 503), p => p != null);
			var service = _app.Resolve<IFavoriteStrategyProvidersService>();

			// The first toggle favours the provider.
			Assert.True(_app.Await(() => service.ToggleIsFavorite(provider, PublicCancellationToken.None)));

			// The favourites list holds the provider the strategies list shows, marked.
			Assert.Same(provider, _app.WaitFor(() => favourites.StrategyProviders.FirstOrDefault(p => p.Id == 503), p => p != null));
			Assert.True(_app.WaitFor(() => provider.IsFavorite, favourite => favourite));
			// The server's user record must also list 503 among its favourites.
			Assert.Contains(503L, _app.User.FavoriteProviderIds);

			// A second toggle on the same provider unfavours it.
			Assert.True(_app.Await(() => service.ToggleIsFavorite(provider, PublicCancellationToken.None)));

			// Waits until 503 has left the favourites list, and the result must then be null.
			Assert.Null(_app.WaitFor(() => favourites.StrategyProviders.FirstOrDefault(p => p.Id == 503), p => p == null));
			Assert.False(provider.IsFavorite);
			Assert.DoesNotContain(503L, _app.User.FavoriteProviderIds);
		}

		[Fact]
		public void CopyingStartsWithAnInvestmentFromTheBalanceGetsFundsAndAnEquityStopLossAndStops()
		{
			// Waits until the fixture's account is among the linked accounts that can be logged
			// into.
			var account = _app.WaitFor(() => _app.Resolve<ILoginableLinkedAccountRepository>().FindTraderAccount(_app.Account.Login), a => a != null);
			var provider = _app.Await(() => _app.Resolve<IFilteredStrategyProviderRepository>().TryGetAsync(501));
			var copying = _app.Resolve<ICopyingManagementRequestService>();
			var followers = _app.Resolve<IFollowerRepository>();
			var balanceBefore = _app.Account.Balance;

			// 2000 is invested. The server keeps money in hundredths, so the balance falls by 200
			// 000.
			var started = _app.Await(() => copying.SendStartCopyingAsync(provider, account, 2000m, 0m, PublicCancellationToken.None));
			Assert.True(started.Succeed);
			Assert.Equal(balanceBefore - 200_000, _app.Account.Balance);

			var follower = _app.WaitFor(() => followers.Followers.FirstOrDefault(f => f.StrategyProvider.Id == 501), f => f != null);
			Assert.Equal(DepositInvestmentResult.Success,
				_app.Await(() => _app.Resolve<IFollowerFundsManagementRequestService>().SendAddFundsRequestAsync(follower, 500m, PublicCancellationToken.None)));
			// Another 500 adds 50 000, for 250 000 below the starting balance.
			Assert.Equal(balanceBefore - 250_000, _app.Account.Balance);

			var stopLoss = _app.Await(() => _app.Resolve<ISetEquityStopLossService>().SetAsync(1000m, follower, PublicCancellationToken.None));
			Assert.Equal(SetEquityThresholdResultCode.Success, stopLoss.Code);
			// The equity stop loss of 1000 is stored as 100 000 on the server's follower.
			Assert.Equal(100_000, _app.User.Followers.Single(f => f.ProviderId == 501).EquityStopLoss);

			Assert.True(_app.Await(() => copying.SendStopCopyingAsync(follower, PublicCancellationToken.None)));
			// Waits until no active follower with this id is left.
			Assert.Null(_app.WaitFor(() => followers.Followers.FirstOrDefault(f => f.Id == follower.Id && f.FollowerStatus == FollowerStatus.Active), f => f == null));
			// The equity goes back to the account: the money put in and what the provider's deals made of it meanwhile.
			var stopped = _app.User.Followers.Single(f => f.Id == follower.Id);
			// The final balance is the starting balance − 250 000 + the follower's equity at its
			// stop time as CopyBook computes it.
			Assert.Equal(balanceBefore - 250_000 + CopyBook.Of(_app.Server.State).EquityAt(stopped, stopped.StopMs), _app.Account.Balance);
		}

		[Fact]
		public void CopyingIsListedUnderItsAccountAndItsPositionsAreTheProvidersOpenDealsScaledToIt()
		{
			// Account 5005, another linked account of the user, provides the money this time.
			var parent = _app.WaitFor(() => _app.Resolve<ILoginableLinkedAccountRepository>().FindTraderAccount(5005), a => a != null);
			var provider = _app.Await(() => _app.Resolve<IFilteredStrategyProviderRepository>().TryGetAsync(504));
			var copying = _app.Resolve<ICopyingManagementRequestService>();
			var tab = _app.Resolve<Mobile.ViewModels.Apps.CopyApp.Copying.ICopyingTabViewModel>();

			Assert.True(_app.Await(() => copying.SendStartCopyingAsync(provider, parent, 1000m, 0m, PublicCancellationToken.None)).Succeed);

			// The tab lists the copying under the account its money came from (its row expanded), with its equity.
			var accountRow = _app.WaitFor(() => tab.BrokersExpandableCollection.OfType<Mobile.ViewModels.Apps.CopyApp.Copying.Grouping.IExpandableParentAccountViewModel>()
				.FirstOrDefault(a => a.AccountViewModel.Account.TraderLogin == 5005), a => a != null);
			// Expands the account's row so that its copyings are listed after it.
			_app.OnMain(() => accountRow.ToggleIsExpandedCommand.Execute());
			var follower = _app.User.Followers.Single(f => f.ProviderId == 504 && f.Status == 1);
			var book = CopyBook.Of(_app.Server.State);
			// Takes the first follower row after the account row. It waits until that row's equity
			// text, with spaces removed, contains the server equity / 100 with two decimals; for
			// example, 123 456 gives "1234.56".
			var row = _app.WaitFor(() => tab.BrokersExpandableCollection.Cast<object>().SkipWhile(item => item != accountRow)
				.OfType<Mobile.ViewModels.Apps.CopyApp.Copying.IFollowerViewModel>().FirstOrDefault(),
				f => f?.EquityText?.Replace(" ", "").Contains((book.Equity(follower) / 100m).ToString("0.00")) == true);
			Assert.Equal("New Horizon", row.StrategyProviderName);
			// All rows fall under one broker.
			Assert.Single(tab.BrokersExpandableCollection.OfType<Mobile.ViewModels.Apps.CopyApp.Copying.Grouping.IBrokerViewModel>());
			Assert.Contains((book.Equity(follower) / 100m).ToString("0.00"), row.EquityText.Replace(" ", ""));

			// Its positions are the provider's open deals, in proportion to the investment.
			var deal = _app.WaitFor(() => CopyBook.Open(book.Provider(504)).FirstOrDefault(), d => d != null && d.CloseMs - CopyBook.Now > 5000);
			var loader = _app.Resolve<ICopyFollowerPositionLoaderFactory>().Create(follower.Login, follower.PlantId);
			var position = _app.WaitFor(() => loader.Items.FirstOrDefault(), p => p != null);
			Assert.Equal(deal.PositionId, position.PositionId);
			Assert.Equal("EURUSD", position.Symbol.Name);
			// The expected volume is the deal volume / Scale, truncated to a whole number, then /
			// 100. For example, 1 000 000 with Scale 4 gives 250 000, then 2 500.
			Assert.Equal((long)(deal.Volume / follower.Scale) / 100m, position.Volume);
			// The loader is disposed on the main thread.
			_app.OnMain(loader.Dispose);
			var followers = _app.Resolve<IFollowerRepository>();
			var copied = _app.WaitFor(() => followers.Followers.FirstOrDefault(f => f.Id == follower.Id), f => f != null);
			_app.Await(() => copying.SendStopCopyingAsync(copied, PublicCancellationToken.None));
		}

		[Fact]
		public void CopiedClosedDealsCarryTheSymbolsPricesAndLotSize()
		{
			var account = _app.WaitFor(() => _app.Resolve<ILoginableLinkedAccountRepository>().FindTraderAccount(_app.Account.Login), a => a != null);
			var provider = _app.Await(() => _app.Resolve<IFilteredStrategyProviderRepository>().TryGetAsync(503));
			var copying = _app.Resolve<ICopyingManagementRequestService>();
			Assert.True(_app.Await(() => copying.SendStartCopyingAsync(provider, account, 1000m, 0m, PublicCancellationToken.None)).Succeed);
			var follower = _app.User.Followers.Single(f => f.ProviderId == 503 && f.Status == 1);
			// Waits until the server has copied a deal to this follower, then uses that deal's
			// PositionId to find it in the app's list.
			var deal = _app.WaitFor(() => CopyBook.Of(_app.Server.State).CopiedDeals(follower).Select(copied => copied.Deal).FirstOrDefault(), d => d != null, 70);
			var copied = _app.Await(() => _app.Resolve<IFollowerRepository>().TryGetAsync(follower.Id));

			// The deals loader is created on the main thread from the app's view of the follower.
			var loader = _app.OnMain(() => _app.Resolve<Mobile.Domain.Copy.StrategyProviders.History.ICopyFollowerDealsLoaderFactory>().Create(copied));
			var shown = _app.WaitFor(() => loader.Items.FirstOrDefault(d => d.PositionId == deal.PositionId), d => d != null);

			// Prices come from quote units / 100 000, and the lot size is 100 000.
			Assert.Equal((deal.ExitPrice / 100_000m, deal.EntryPrice / 100_000m, 100_000m),
				(shown.ExecutionPrice, shown.ClosePositionDetail.EntryPrice, shown.LotSize));
			_app.OnMain(loader.Dispose);
			// Stopped it is paused; stopped again, closed, so that another test copies this provider anew.
			_app.Await(() => copying.SendStopCopyingAsync(copied, PublicCancellationToken.None));
			_app.Await(() => copying.SendStopCopyingAsync(copied, PublicCancellationToken.None));
		}

		[Fact]
		public void CopyingScreenFollowsTheCopyingsNewEquityStopLossAndItsStop()
		{
			var account = _app.WaitFor(() => _app.Resolve<ILoginableLinkedAccountRepository>().FindTraderAccount(_app.Account.Login), a => a != null);
			var provider = _app.Await(() => _app.Resolve<IFilteredStrategyProviderRepository>().TryGetAsync(503));
			var copying = _app.Resolve<ICopyingManagementRequestService>();
			Assert.True(_app.Await(() => copying.SendStartCopyingAsync(provider, account, 1000m, 0m, PublicCancellationToken.None)).Succeed);
			// Status 1 selects the active follower among earlier copyings of the same provider.
			var id = _app.User.Followers.Single(f => f.ProviderId == 503 && f.Status == 1).Id;

			// The copying's screen: its context and the card with its status and figures.
			var context = _app.Await(() => _app.Resolve<Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context.IFollowerContextFactory>().CreateAsync(id, PublicCancellationToken.None));
			// The general card is built from the context through the container's factory, on the
			// main thread.
			var card = _app.OnMain(() => _app.Resolve<Core.Container.IFactory<Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context.IFollowerContext,
				Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.GeneralCard.IFollowerGeneralCardViewModel>>().Create(context));

			Assert.Equal(SetEquityThresholdResultCode.Success, _app.Await(() => _app.Resolve<ISetEquityStopLossService>().SetAsync(300m, context.Follower, PublicCancellationToken.None)).Code);
			// A stop loss of 300 appears on the card as "300.00".
			Assert.Equal("300.00", _app.WaitFor(() => card.EquityStopLoss, stopLoss => stopLoss == "300.00"));

			// Stopped, it is paused (to be restarted); stopped again, closed.
			Assert.True(_app.Await(() => copying.SendStopCopyingAsync(context.Follower, PublicCancellationToken.None)));
			// The first stop pauses the copying.
			Assert.Equal(FollowerStatus.Paused, _app.WaitFor(() => card.FollowerStatus, status => status == FollowerStatus.Paused));
			Assert.True(_app.Await(() => copying.SendStopCopyingAsync(context.Follower, PublicCancellationToken.None)));
			// The second stop closes it.
			Assert.Equal(FollowerStatus.Closed, _app.WaitFor(() => card.FollowerStatus, status => status == FollowerStatus.Closed));
		}

		[Fact]
		public void CopyingRefusesMoneyTheAccountLacksAndAStopLossAboveItsEquity()
		{
			var account = _app.WaitFor(() => _app.Resolve<ILoginableLinkedAccountRepository>().FindTraderAccount(_app.Account.Login), a => a != null);
			var provider = _app.Await(() => _app.Resolve<IFilteredStrategyProviderRepository>().TryGetAsync(502));
			var copying = _app.Resolve<ICopyingManagementRequestService>();
			var followers = _app.Resolve<IFollowerRepository>();

			// A start with 1 000 000, more than the account holds, is refused. A start with 1000
			// then succeeds.
			Assert.False(_app.Await(() => copying.SendStartCopyingAsync(provider, account, 1_000_000m, 0m, PublicCancellationToken.None)).Succeed);
			Assert.True(_app.Await(() => copying.SendStartCopyingAsync(provider, account, 1000m, 0m, PublicCancellationToken.None)).Succeed);
			var follower = _app.WaitFor(() => followers.Followers.FirstOrDefault(f => f.StrategyProvider.Id == 502), f => f != null);
			try
			{
				// Adding funds the account lacks gives NotEnoughFunds. A stop loss of 5000 above
				// the 1000 invested gives InvalidEquityThreshold.
				Assert.Equal(DepositInvestmentResult.NotEnoughFunds, _app.Await(() =>
					_app.Resolve<IFollowerFundsManagementRequestService>().SendAddFundsRequestAsync(follower, 1_000_000m, PublicCancellationToken.None)));
				Assert.Equal(SetEquityThresholdResultCode.InvalidEquityThreshold,
					_app.Await(() => _app.Resolve<ISetEquityStopLossService>().SetAsync(5000m, follower, PublicCancellationToken.None)).Code);
			}
			finally
			{
				// Runs even when an assert fails, so that the copying of 502 does not stay active
				// for other tests.
				_app.Await(() => copying.SendStopCopyingAsync(follower, PublicCancellationToken.None));
			}
		}

		[Fact]
		public void KycProfileFilledAndSubmittedShowsItsNewStatus()
		{
			var repository = _app.Resolve<IKycProfileRepository>();
			// Ready once the broker's KYC settings are in too (the appropriateness test waits for them); the menu's
			// Activate account acts only then.
			Assert.True(_app.WaitFor(() => _app.Resolve<Mobile.ViewModels.Kyc.Dialogs.IKycProfileStatusProvider>().IsReady, ready => ready));
			// The profile fields are set on the main thread, then saved in one call.
			_app.OnMain(() =>
			{
				var profile = repository.KycProfile;
				profile.FirstName = "Alice";
				profile.Surname = "Stand";
				profile.DateOfBirth = new DateTime(1990, 5, 1);
				profile.Phone = "+100200300";
				profile.StreetAddress = "1 Loopback Street";
				profile.City = "Localhost";
				profile.Zip = "12701";
			});
			// Save must complete before ActivateAccount. Both return promises, awaited through
			// AwaitPromise.
			Assert.True(_app.AwaitPromise(() => repository.Save()).Succeed);
			Assert.True(_app.AwaitPromise(() => repository.ActivateAccount()).Succeed);

			// Waits until the profile that comes back shows Submitted.
			Assert.Equal(Status.Submitted, _app.WaitFor(() => repository.KycProfile.Status, status => status == Status.Submitted));
			// A list question offers each answer once (AnnualIncome's bands have two names each).
			var incomes = _app.OnMain(() => _app.Resolve<IKycProfileListValueViewModelsFactory>().GetAnnualIncomes().Select(option => option.Title).ToArray());
			// Distinct keeps the order in which titles first appear, so the two sequences are
			// equal only when no title repeats.
			Assert.Equal(incomes.Distinct(), incomes);
		}

		[Fact]
		public void AKycAnswerSetInItsSectionIsSavedToTheServerBeforeActivation()
		{
			var repository = _app.Resolve<IKycProfileRepository>();
			Assert.True(_app.WaitFor(() => repository.IsReady, ready => ready));
			// An answer saved before, and the profile that the server sends back after that save, in place first.
			var savedBack = new TaskCompletionSource<bool>();
			_app.OnMain(() =>
			{
				repository.KycProfile.UserAgreement = true;
				// The handler is attached before Save so the profile sent back after it is not
				// missed. TrySetResult ignores later Updated events.
				repository.KycProfile.Updated += () => savedBack.TrySetResult(true);
			});
			Assert.True(_app.AwaitPromise(() => repository.Save()).Succeed);
			// Wait returns false after 30 seconds without an Updated event, which fails the
			// assert.
			Assert.True(savedBack.Task.Wait(TimeSpan.FromSeconds(30)));
			// Builds the details section from a new sections manager, on the main thread.
			var details = _app.OnMain(() => _app.Resolve<IFactory<IKycProfileSectionsManager, IDetailsSectionViewModel>>()
				.Create(_app.Resolve<IFactory<IKycProfileSectionsManager>>().Create()));
			// The first-name field is found by its localized title.
			var firstName = details.Properties.OfType<IKycProfileStringPropertyViewModel>().First(property => property.Title == MobileStrings.Kyc_FirstName);

			// Only Value is set here. Nothing calls Save.
			_app.OnMain(() => firstName.Value = "Bob");

			// The answer reaches the server by itself (a later upload's profile then holds it); the answer saved
			// before stays as it was.
			var saved = _app.WaitFor(() => ProfileModule.Kyc(_app.User), kyc => kyc.FirstName == "Bob");
			Assert.Equal("Bob", saved.FirstName);
			// The earlier saved agreement is still true, so the later upload did not overwrite it.
			Assert.True(saved.UserAgreement);
		}

		[Fact]
		public void AnUploadedKycDocumentIsListedFromTheProfile()
		{
			var repository = _app.Resolve<IKycProfileRepository>();
			Assert.True(_app.WaitFor(() => repository.IsReady, ready => ready));
			// Uploads a three-byte file as an Id document.
			Assert.True(_app.Await(() => repository.SubmitDocument("passport.jpg", Mobile.Domain.ProfileManagement.DocumentType.Id, new byte[] { 1, 2, 3 }, PublicCancellationToken.None)).Succeed);

			// The profile that the server sends next lists the document, read from its message.
			var document = _app.WaitFor(() => repository.Documents.FirstOrDefault(d => d.Name == "passport.jpg"), d => d != null);
			Assert.Equal(Mobile.Domain.ProfileManagement.DocumentType.Id, document.Type);
			Assert.True(document.IsValid);
			// The upload time is in UTC and within the last five minutes.
			Assert.True(document.UtcUploadDateTime > DateTime.UtcNow.AddMinutes(-5));
		}

		[Fact]
		public void DemoDepositRaisesTheBalanceAndAWithdrawalLowersIt()
		{
			var trading = _app.Resolve<Mobile.Domain.Connection.IConnectionManager>().Server;
			// Waits until the trading connection has a current trader account before any funds
			// request is sent.
			Assert.NotNull(_app.WaitFor(() => trading.CurrentTraderAccount, account => account != null));
			var requests = _app.Resolve<Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementRequestService>();
			var account = _app.Resolve<Mobile.Domain.Account.ITradingAccountInfoRepository>().TradingAccountInfo;
			var calculated = _app.Resolve<Mobile.Domain.Account.IAccountCalculatedInfoProvider>();
			Assert.True(_app.WaitFor(() => requests.IsReady, ready => ready));
			// This repository is one of the consumer's own, filled once its trader arrives.
			var before = _app.WaitFor(() => account.Balance, balance => balance > 0m);

			// A demo deposit of 500.
			Assert.True(_app.Await(() => requests.SendDepositDemoAsync(500m, "stand-in deposit")));
			// Waits until the balance reflects the deposit, before + 500.
			Assert.Equal(before + 500m, _app.WaitFor(() => account.Balance, balance => balance == before + 500m));
			// The account's values follow its balance (the withdrawal tab shows what is available from them).
			Assert.Equal(before + 500m, _app.WaitFor(() => calculated.CashEquity - calculated.NetProfit, balance => balance == before + 500m));

			// A withdrawal of 200 then leaves before + 300.
			Assert.True(_app.Await(() => requests.SendWithdrawalDemoAsync(200m, null)));
			Assert.Equal(before + 300m, _app.WaitFor(() => account.Balance, balance => balance == before + 300m));
		}

		[Fact]
		public void InviteLinkShowsAndTheInvitedCountComesFromTheServer()
		{
			var count = _app.Resolve<IInvitedTradersCountRepository>();

			// The fixture's data gives this user one invited trader.
			Assert.Equal("1", _app.WaitFor(() => count.InvitedTradersCountDisplayString, text => text == "1"));
			// Waits until the share URL contains the nickname, then checks that it carries it as
			// the u parameter.
			var link = _app.WaitFor(() => _app.Resolve<Mobile.ViewModels.Services.IUserShareLinkService>().GetPlatformUrl(), url => url.Contains(_app.User.Nickname));
			Assert.Contains("u=" + _app.User.Nickname, link);
		}

		[Fact]
		public void TheInviteAppShowsTheInvitedCountAsItsInvitedTradersTabsBadgeUntilThatTabIsOpened()
		{
			var count = _app.Resolve<IInvitedTradersCountRepository>();
			Assert.Equal("1", _app.WaitFor(() => count.InvitedTradersCountDisplayString, text => text == "1"));

			// The invite link tab is the one shown, so the count is not yet taken as seen.
			var invite = Views.ScreenHost.Create<Mobile.ViewModels.Apps.Invite.InviteTabs.InviteAppViewModel>();
			try
			{
				// Shows the view and finds its tab strip by resource id.
				var tabs = Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Apps.Invite.InviteAppView>(_app.App, invite).View
					.FindViewById<Google.Android.Material.TabLayout.TabLayout>(Mobile.Droid.miriNex.Resource.Id.TabbedPage_Tabs);
				// Waits for the invited-traders tab that carries a badge.
				var tab = _app.App.WaitFor(() => Enumerable.Range(0, tabs.TabCount).Select(tabs.GetTabAt)
					.FirstOrDefault(each => each.Text == Mobile.LocalizedStrings.MobileStrings.InvitedTradersTitle && each.Badge != null));

				Assert.Equal("1", tab.Badge.Text);
				// The click runs on the UI thread.
				_app.App.OnUIThread(() => tab.View.PerformClick());

				// Opening the tab clears the display string.
				Assert.Equal("", _app.WaitFor(() => count.InvitedTradersCountDisplayString, text => text == ""));
				// The strip makes its tabs anew when the selected tab changes.
				Assert.NotNull(_app.App.WaitFor(() => Enumerable.Range(0, tabs.TabCount).Select(tabs.GetTabAt)
					.FirstOrDefault(each => each.Text == Mobile.LocalizedStrings.MobileStrings.InvitedTradersTitle && each.Badge == null)));
			}
			finally
			{
				// Closes the shown views and disposes the view model even when an assert fails.
				Views.ScreenHost.CloseAll(_app.App);
				_app.OnMain(() => invite.Dispose());
			}

			// Another invited trader with an account, as the server tells the sponsor: the count shows 1 again for the
			// other tests of this user.
			var invited = new User { Id = 5006, Email = "second-friend@brightmoor.example", Nickname = "second-friend", CreatedMs = 6, SponsorUserId = _app.User.Id };
			// The new trader's account, under its own ids.
			invited.Accounts.Add(new TraderAccount { Id = 5007, Login = 5007, Token = "second-friend-token", RegistrationMs = 7 });
			// The user is added to the server's users before the event is pushed.
			_app.Server.State.Users.Add(invited);
			// EventFeed sends the new-invited-trader event to this user's connection.
			EventFeed.Push(_app.Server.State, _app.User, new Core.Protobuf.Social.ProtoSLNewInvitedTraderEvent());
			Assert.Equal("1", _app.WaitFor(() => count.InvitedTradersCountDisplayString, text => text == "1"));
		}

		[Fact]
		public void APartnerRequestTheBrokerApprovesMakesTheAccountAPartnersAndItsRanksAreAsked()
		{
			var info = _app.Resolve<Mobile.Domain.Account.ITradingAccountInfoRepository>();
			// Waits until the account info is ready and belongs to the fixture's account.
			Assert.True(_app.WaitFor(() => info.IsReady && info.TradingAccountInfo.Login == _app.Account.Login, ready => ready));
			// As the partner centre makes it: it asks for the ranks once the account is a partner's.
			_app.Resolve<Mobile.ViewModels.PartnerProgram.PartnerCenter.IPartnerRepositoryRefreshService>();
			// The repository whose IsReady and ranks are checked below.
			var partners = _app.Resolve<IPartnerRepository>();

			// The request of the partner centre's Request button, for this account.
			var request = new Core.Protobuf.CId.Messages.ProtoCIDRequestPartnerStatusReq { TraderLogin = _app.Account.Login };
			// Sent as a task over the CId communicator, and the response must succeed.
			Assert.True(_app.Await(() => _app.Resolve<Mobile.Domain.CId.Authentication.ICIdCommunicator>()
				.SendRequestAsTask<Core.Protobuf.CId.Messages.ProtoCIDRequestPartnerStatusRes>(request, System.Threading.CancellationToken.None)).Succeed);

			// The server approves it and tells the app that the trader changed: the trader message carries the status.
			Assert.True(_app.WaitFor(() => info.TradingAccountInfo.IsPartner, partner => partner));
			// Waits until the partner repository is ready.
			Assert.True(_app.WaitFor(() => partners.IsReady, ready => ready));
			// The rank names are read on the main thread, in the server's order.
			Assert.Equal(new[] { "Bronze", "Silver", "Gold" }, _app.OnMain(() => partners.Partner.AllRanks.Select(rank => rank.Name).ToArray()));
		}

		[Fact]
		public void EventsFeedListsADealJustMadeThroughTheFilterTheAppSends()
		{
			// The filter goes with the trading session's broker, so the app is trading first.
			var trading = _app.Resolve<Mobile.Domain.Connection.IConnectionManager>().Server;
			Assert.NotNull(_app.WaitFor(() => trading.CurrentTraderAccount, account => account != null));
			// The user's feed filtered to trading: the copy events of the other tests are left out by the server.
			var copyTypes = Enum.GetValues<BlotterItemType>().Where(type => type.ToString().StartsWith("Copy")).ToArray();
			// The first argument lists the item types to leave out, which here is every Copy type.
			// The other lists are empty and the dictionary holds no settings.
			var filter = new BlotterFilter(copyTypes, Array.Empty<ICIdTraderAccount>(), Array.Empty<ICIdTraderAccount>(), Array.Empty<BlotterFilterAccount>(),
				Array.Empty<BlotterFilterAccount>(), Array.Empty<string>(), Array.Empty<string>(), Array.Empty<string>(), new Dictionary<string, bool>());
			var filters = _app.Resolve<IBlotterFilterRepository>();
			var accepted = false;
			// Up to 40 tries. After a refusal, SleepASecond waits one second and returns true, so
			// !SleepASecond() keeps accepted false. The loop therefore lasts at most about 40
			// seconds.
			for (var tries = 0; tries < 40 && !accepted; tries++)
			{
				// Refused until the session the app trades in is the signed-in user's.
				accepted = _app.Await(() => filters.UpdateFilterAsync(filter, PublicCancellationToken.None)) || !SleepASecond();
			}

			Assert.True(accepted);
			// A deal made on the server for the fixture's account.
			var deal = _app.MakeDeal();

			// Loads the newest feed items after the deal.
			var items = _app.Await(() => _app.Resolve<IBlotterItemLoader>().LoadNewest(PublicCancellationToken.None));

			// The newest item must be the order item for that deal.
			var item = Assert.IsType<OrderBlotterItem>(items.First());
			Assert.Equal(deal.PositionId, item.PositionId);
			Assert.Equal(deal.Login, item.TraderAccount.TraderLogin);
			// No copy item gets through the filter.
			Assert.DoesNotContain(items, listed => copyTypes.Contains(listed.ItemType));
			// What the controller loads is what the feed's view model reads, and its filter offers the trading events.
			Assert.Same(_app.Resolve<IWritableBlotterItemRepository>(), _app.Resolve<Mobile.Domain.Blotter.IBlotterItemRepository>());
			// Builds the filter groups from a mutable copy of the filter, on the main thread, and
			// keeps their titles.
			var groups = _app.OnMain(() => _app.Resolve<Mobile.ViewModels.Apps.Blotter.Filter.IFilterGroupViewModelCollectionFactory>()
				.CreateGroups(_app.Resolve<Mobile.ViewModels.Apps.Blotter.Filter.IMutableFilterFactory>().ToMutable(filter)).Select(group => group.Title).ToArray());
			Assert.Contains(Mobile.LocalizedStrings.MobileStrings.TradingNotification_TradingEvents, groups);
		}

		[Fact]
		public void RemoveFundsButtonFollowsTheAmountsErrorEachTime()
		{
			// Starts a copying of 504. The finally block stops it twice.
			var context = StartCopying(504);
			try
			{
				var page = Views.ScreenHost.Create<Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.RemoveFundsViewModel>(
					new Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.RemoveFundsViewModelParameter { FollowerId = context.Follower.Id });
				var view = Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Apps.CopyApp.RemoveFundsView>(_app.App, page).View;
				var amount = _app.App.OnUIThread(() => view.FindViewById<Android.Widget.EditText>(Mobile.Droid.miriNex.Resource.Id.CopyRemoveFunds_AmountEditText));
				var remove = _app.App.OnUIThread(() => view.FindViewById<Android.Widget.Button>(Mobile.Droid.miriNex.Resource.Id.CopyRemoveFunds_RemoveButton));
				// Waits until the page knows an amount that can be removed.
				Assert.NotNull(_app.App.WaitFor(() => page.AvailableToRemove > 0m ? page : null));
				// Two rounds, so that the button follows the error on every change and not just
				// the first.
				for (var time = 0; time < 2; time++)
				{
					// More than the copying holds is refused on the field, and the button goes off with it; a possible amount turns it on.
					_app.App.OnUIThread(() => amount.Text = "99999");
					// 99999 is more than the copying holds. The field shows an error and the
					// button is disabled.
					Assert.NotNull(_app.App.WaitFor(() => amount.Error != null && !remove.Enabled ? amount : null));
					_app.App.OnUIThread(() => amount.Text = "200");
					// 200 clears the error and enables the button.
					Assert.NotNull(_app.App.WaitFor(() => amount.Error == null && remove.Enabled ? amount : null));
				}
			}
			finally
			{
				Views.ScreenHost.CloseAll(_app.App);
				// The views are closed before the copying is stopped.
				StopCopying(context);
			}
		}

		[Fact]
		public void ACopyingsPerformanceTabMarksItsPeriodAtFirst()
		{
			var context = StartCopying(504);
			try
			{
				var card = _app.OnMain(() => _app.Resolve<Core.Container.IFactory<Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context.IFollowerContext,
					Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.RoiChartCard.IFollowerRoiCardViewModel>>().Create(context));

				// Exactly one period is selected at first, and its title is "1M".
				Assert.Equal("1M", _app.OnMain(() => card.StatisticPeriodsList.Single(period => period.IsSelected).Title));
			}
			finally
			{
				StopCopying(context);
			}
		}

		[Fact]
		public void TheKycUploadLaterWarningGoesOnceBothDocumentsAreUploaded()
		{
			var repository = _app.Resolve<IKycProfileRepository>();
			Assert.True(_app.WaitFor(() => repository.IsReady, ready => ready));
			var page = Views.ScreenHost.Create<Mobile.ViewModels.Kyc.ActivateAccountViewModel>(new Mobile.ViewModels.Kyc.ActivateAccountViewModelParameters());
			try
			{
				var view = Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Kyc.ActivateAccountView>(_app.App, page).View;
				var warning = _app.App.OnUIThread(() => view.FindViewById(Mobile.Droid.miriNex.Resource.Id.KycActivate_FinalWarning));
				// The warning shows while no document has been uploaded.
				Assert.NotNull(_app.App.WaitFor(() => warning.Visibility == Android.Views.ViewStates.Visible ? warning : null));

				// Uploads an Id document and an Address document, one after the other.
				foreach (var type in new[] { Mobile.Domain.ProfileManagement.DocumentType.Id, Mobile.Domain.ProfileManagement.DocumentType.Address })
				{
					Assert.True(_app.Await(() => repository.SubmitDocument(type + ".jpg", type, new byte[] { 1, 2, 3 }, PublicCancellationToken.None)).Succeed);
				}

				// Once both are uploaded, the warning is hidden.
				Assert.NotNull(_app.App.WaitFor(() => warning.Visibility == Android.Views.ViewStates.Gone ? warning : null));
			}
			finally
			{
				Views.ScreenHost.CloseAll(_app.App);
				_app.OnMain(() => page.Dispose());
			}
		}

		[Fact]
		public void AReferralsVolumeIsItsTradesUsdVolume()
		{
			// The invited trader buys 3 000 EUR, worth 3 000 times the euro's dollar price.
			var invited = _app.Server.State.Users.Single(u => u.Email == "friend@brightmoor.example").Accounts.Single();
			// A hub connection of this user, used here to place an order directly on the server.
			var connection = _app.Server.State.Connections.First(c => c.Kind == ConnectionKind.Hub && c.User?.Id == _app.User.Id);
			var symbol = MarketData.Symbols.First(s => s.Name == "EURUSD");
			// The connection is pointed at the invited trader's account so the order lands there.
			connection.Account = invited;
			// The balance is raised to at least 1 000 000 so the order can be filled.
			invited.Balance = Math.Max(invited.Balance, 1_000_000);
			try
			{
				OrderEngine.Of(_app.Server.State).NewOrder(connection, new ProtoNewOrderReq
				{
					SymbolId = symbol.Id, OrderType = ProtoOrderType.Market, TradeSide = ProtoTradeSide.Buy, Volume = 3 * symbol.MinVolume
				}, null);
			}
			finally
			{
				// The connection's account is cleared in finally, whatever the order did.
				connection.Account = null;
			}

			// The last deal's conversion rate must lie between 1 and 2.
			var rate = (decimal)invited.Deals.Last().BaseToUsdConversionRate;
			Assert.InRange(rate, 1m, 2m);
			// The list is asked on the trading socket, once the app trades on the account.
			var info = _app.Resolve<Mobile.Domain.Account.ITradingAccountInfoRepository>();
			// The list is asked for only once the app trades on the fixture's account, so this
			// waits for that first.
			Assert.True(_app.WaitFor(() => info.IsReady && info.TradingAccountInfo.Login == _app.Account.Login, ready => ready));
			var repository = _app.Resolve<Mobile.Domain.Partner.IIntroducedTradersRepository>();
			// The request is made on the main thread.
			_app.OnMain(() => repository.RequestItems());
			// The expected volume sums Volume × rate, rounded, then / 100, over all the invited
			// trader's deals. For example, 300 000 × 1.1 = 330 000 gives 3 300.
			var expected = invited.Deals.Sum(deal => Math.Round(deal.Volume * (decimal)deal.BaseToUsdConversionRate) / 100m);
			Assert.Equal(expected, _app.WaitFor(() => repository.Items.FirstOrDefault(t => t.Login == invited.Login)?.MonthlyVolumeInUsd, volume => volume == expected));

			// The partner centre counts it among the direct referrals, not as the partner's own volume (0 at the stand-in).
			var rows = _app.Resolve<Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IGroupVolumeViewModel>().Items;
			// rows[0] is the partner's own volume, 0 here.
			Assert.Equal(0m, rows[0].Volume);
			// rows[1] must be at least the invited trader's volume. Other referrals may add to it.
			Assert.InRange(rows[1].Volume, expected, decimal.MaxValue);
		}

		/// <summary>
		/// A strategy's Share, on its row in the strategies list and on its page's toolbar, hands its link to the host's
		/// share sheet (the stand-in prints what it is given).
		/// </summary>
		[Fact]
		public void AStrategysShareOnItsRowAndItsPageHandsItsLinkToTheShareSheet()
		{
			// Console output is redirected so that what the share sheet prints can be read. The
			// writer is synchronized because the UI thread writes to it, and the original writer
			// is restored in finally.
			var console = Console.Out;
			var shared = new System.IO.StringWriter();
			Console.SetOut(System.IO.TextWriter.Synchronized(shared));
			var copy = Views.ScreenHost.Create<Mobile.ViewModels.Apps.CopyApp.CopyAppViewModel>(new Mobile.ViewModels.Base.Tabs.TabbedViewModelInitParameters<Mobile.ViewModels.Apps.CopyApp.CopyAppTabKind>());
			Mobile.ViewModels.Base.INavigatableViewModel page = null;
			try
			{
				var list = Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Apps.CopyApp.CopyAppView>(_app.App, copy).View;
				// Waits until a row's share button exists and takes its parent row.
				var row = _app.App.WaitFor(() => list.FindViewById(Mobile.Droid.miriNex.Resource.Id.CopyProviderItem_ShareButton)?.Parent as Android.Views.View);
				// The link is built from the row's view model. The test finds the row's index in
				// the RecyclerView and takes the view holder at that index, which owns a binding
				// context whose DataContext is the list item, then reads its Id.
				var link = "/copy/strategy/" + _app.App.OnUIThread(() => ((Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.IStrategyProviderListItemViewModel)
					((Core.Binding.BindingContext.IMvxBindingContextOwner)((AndroidX.RecyclerView.Widget.RecyclerView)row.Parent).FindViewHolderForAdapterPosition(
						((Android.Views.ViewGroup)row.Parent).IndexOfChild(row))).BindingContext.DataContext).Id);
				_app.App.OnUIThread(() => row.FindViewById(Mobile.Droid.miriNex.Resource.Id.CopyProviderItem_ShareButton).PerformClick());
				// The output must contain the "[share]" mark together with the link.
				Assert.True(_app.WaitFor(() => shared.ToString(), text => text.Contains("[share]") && text.Contains(link)).Contains(link));

				// Cleared so that the next check only sees what the toolbar's Share prints.
				shared.GetStringBuilder().Clear();
				// Details opens the provider's page. The page is then read from the top view model
				// service.
				_app.App.OnUIThread(() => row.FindViewById(Mobile.Droid.miriNex.Resource.Id.CopyProviderItem_DetailsButton).PerformClick());
				var top = _app.Resolve<Mobile.ViewModels.Services.Navigation.ITopViewModelService>();
				page = _app.WaitFor(() => top.NavigatableViewModel, shown => shown is Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.StrategyProviderDetailsTabbedViewModel);
				var toolbar = Views.ScreenHost.Show<Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviderDetailsTabbedView>(_app.App, page).View
					.FindViewById<Android.Views.ViewGroup>(Mobile.Droid.miriNex.Resource.Id.TabbedPage_ToolbarItems);
				// The toolbar button whose text is "Share".
				var share = _app.App.WaitFor(() => Enumerable.Range(0, toolbar.ChildCount).Select(toolbar.GetChildAt).FirstOrDefault(item => ((Android.Widget.Button)item).Text == "Share"));
				_app.App.OnUIThread(share.PerformClick);
				Assert.True(_app.WaitFor(() => shared.ToString(), text => text.Contains("[share]") && text.Contains(link)).Contains(link));
			}
			finally
			{
				Console.SetOut(console);
				Views.ScreenHost.CloseAll(_app.App);
				_app.OnMain(() =>
				{
					// The page is closed through the navigation service only if it was reached.
					// Both disposals run on the main thread.
					if (page != null)
						Core.Tools.Application.Resolver.Instance.Resolve<Mobile.ViewModels.Services.Navigation.INavigationService>().TryDisposeAndClose(page);
					copy.Dispose();
				});
			}
		}

		/// <summary>A copying of the provider from the signed-in account, with 1 000 put in: its screen's context.</summary>
		private Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context.IFollowerContext StartCopying(long providerId)
		{
			// Waits until the signed-in account is among the linked accounts.
			var account = _app.WaitFor(() => _app.Resolve<ILoginableLinkedAccountRepository>().FindTraderAccount(_app.Account.Login), a => a != null);
			var provider = _app.Await(() => _app.Resolve<IFilteredStrategyProviderRepository>().TryGetAsync(providerId));
			Assert.True(_app.Await(() => _app.Resolve<ICopyingManagementRequestService>().SendStartCopyingAsync(provider, account, 1000m, 0m, PublicCancellationToken.None)).Succeed);
			// Last picks the newest active copying of the provider, because earlier closed ones
			// can still be in the user's list.
			var id = _app.User.Followers.Last(f => f.ProviderId == providerId && f.Status == 1).Id;
			return _app.Await(() => _app.Resolve<Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context.IFollowerContextFactory>().CreateAsync(id, PublicCancellationToken.None));
		}

		/// <summary>Stops a copying twice: paused, then closed, so no other job finds it running.</summary>
		private void StopCopying(Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context.IFollowerContext context)
		{
			var copying = _app.Resolve<ICopyingManagementRequestService>();
			Assert.True(_app.Await(() => copying.SendStopCopyingAsync(context.Follower, PublicCancellationToken.None)));
			// Waits for Paused before the second stop, so that the second stop closes the copying.
			_app.WaitFor(() => context.Follower.FollowerStatus, status => status == FollowerStatus.Paused);
			Assert.True(_app.Await(() => copying.SendStopCopyingAsync(context.Follower, PublicCancellationToken.None)));
		}

		private static bool SleepASecond()
		{
			// Blocks the thread for one second and always returns true, so the retry loop can call
			// it inside a negated condition.
			System.Threading.Thread.Sleep(1000);
			return true;
		}

		/// <summary>
		/// Every other filter option is at its widest: any age, all ROI, the all-life period, all
		/// follower and fund ranges, empty search text and three decimals set to 0.
		/// </summary>
		private static ImmutableStrategyProvidersFilterSettings Settings(StrategyProviderAccountType accountType, StrategyProvidersSortingType sorting) =>
			new ImmutableStrategyProvidersFilterSettings(accountType, StrategyAge.Any, StrategyRoi.All, StrategyRoiPeriod.AllLife,
				StrategyFollowersAmount.All, StrategyFundsInManagement.All, sorting, string.Empty, 0m, 0m, 0m);
	}
}
