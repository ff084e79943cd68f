using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Application;
using Core.Tools.Threading;
using Core.Tools.Time;
using Mobile.Tests.Droid;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Xunit;

namespace Mobile.Tests.Views.Trade
{
	/// <summary>Faults that stopped the order and news screens in the runner.</summary>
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

		private static T OnMain<T>(Func<T> func)
		{
			var done = new TaskCompletionSource<T>();
			Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(() => done.SetResult(func()), DispatcherPriority.Middle, CancellationToken.None);
			return done.Task.Wait(TimeSpan.FromSeconds(30)) ? done.Task.Result : throw new TimeoutException("main thread is blocked");
		}
	}
}
