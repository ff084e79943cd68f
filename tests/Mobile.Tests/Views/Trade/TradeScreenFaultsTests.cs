using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Application;
using Core.Tools.Threading;
using Core.Tools.Time;
using System.Linq;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.ModifyPosition;
using Mobile.Tests.Apps;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;
using Mobile.Tests.Droid;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Xunit;

namespace Mobile.Tests.Views.Trade
{
	/// <summary>Faults that stopped or misled the order, position and news screens in the runner.</summary>
	[Collection("Droid start")]
	public class TradeScreenFaultsTests
	{
		private readonly DroidStartFixture _start;

		public TradeScreenFaultsTests(DroidStartFixture start)
		{
			_start = start;
		}

		[Fact]
		public void EachCreateOrderNavigationGetsAPageOfItsOwn()
		{
			// The back stack disposes the page it closes; a shared page never initialized again.
			var pages = OnMain(() =>
			{
				var factory = Resolver.Instance.Resolve<IFactory<CreateOrderViewModel>>();
				return (factory.Create(), factory.Create());
			});

			Assert.NotSame(pages.Item1, pages.Item2);
			OnMain(() =>
			{
				pages.Item1.Dispose();
				pages.Item2.Dispose();
				return 0;
			});
		}

		[Fact]
		public void TheWidestDateIntervalMapsBackToDates()
		{
			// The news timeline asks the calendar from DateTime.MinValue to DateTime.MaxValue; logging that request threw.
			Assert.Equal(DateTime.MaxValue.Date, DateTime.MaxValue.GetTotalMillisecondsFrom1970().GetDateTimeFromMilliseconds().Date);
			Assert.Equal(DateTime.MinValue, DateTime.MinValue.GetTotalMillisecondsFrom1970().GetDateTimeFromMilliseconds());
		}

		[Fact]
		public void PositionDetailsShowTheOpenPositionsProfit()
		{
			// The realized card is 0 for an open position; the row shows the unrealized P&L.
			var details = ScreenHost.Show<ModifyPositionDetailsTabView>(_start, Fake.Of<IModifyPositionDetailsTabViewModel>(
				("ProfitCard", Fake.Of<IPositionDetailsProfitCardViewModel>(("GrossProfit", "0.00"), ("NetProfit", "0.00"))),
				("UnrealizedPnLCard", Fake.Of<IPositionDetailsUnrealizedPnLCardViewModel>(("GrossProfit", "1.25"), ("NetProfit", "1.20")))));
			try
			{
				Assert.Equal(new[] { "1.25", "1.20" }, _start.OnUIThread(() => new[] { Mobile.Droid.miriNex.Resource.Id.PositionDetailsGrossProfitTextView, Mobile.Droid.miriNex.Resource.Id.PositionDetailsNetProfitTextView }
					.Select(id => details.View.FindViewById<TextView>(id).Text).ToArray()));
			}
			finally
			{
				ScreenHost.CloseAll(_start);
			}
		}

		[Fact]
		public void AnAutochartistLoadThatFailedIsReportedAsFailed()
		{
			// The symbol overview's autochartist card asks the repository; a refused request came back as a success.
			var failed = new Mobile.Domain.Promises.Promise<Mobile.Domain.Autochartist.LoadingAutochartistResult>(
				new Mobile.Domain.Autochartist.LoadingAutochartistResult(false, new Mobile.Domain.Autochartist.IAutochartist[0]));
			var result = OnMain(() => new Mobile.Infrastructure.Autochartist.AutochartistRepository(
					Fake.Of<Mobile.Domain.Autochartist.IAutochartistLoader>(("IsReady", true), ("LoadAsync", failed)), Fake.Of<Mobile.Domain.Time.ILocalTimeService>())
				.GetAsync("EURUSD", "broker", Core.Tools.Cancellation.PublicCancellationToken.None));

			Assert.True(result.TryGetResult(out var loaded));
			Assert.False(loaded.Succeed);
		}

		private static T OnMain<T>(Func<T> func)
		{
			var done = new TaskCompletionSource<T>();
			Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(() => done.SetResult(func()), DispatcherPriority.Middle, CancellationToken.None);
			return done.Task.Wait(TimeSpan.FromSeconds(30)) ? done.Task.Result : throw new TimeoutException("main thread is blocked");
		}
	}
}
