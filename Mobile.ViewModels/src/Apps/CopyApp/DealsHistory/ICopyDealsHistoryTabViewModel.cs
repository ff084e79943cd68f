/*
 * History tab of copied deals: rows in a UI-thread collection, realized profit or loss as a
 * thread-safe decimal value source, and a loading status view model. The tab also supplies a title
 * and analytics id and is disposable.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory
{
	public interface ICopyDealsHistoryTabViewModel : ITabViewModel, IAnalyticIdProvider, ITitleProvider, IDisposable
	{
		UIThreadCollection<ICopyDealViewModel> Items { get; }

		IThreadSafeValueSourceViewModel<decimal> RealizedPL { get; }

		ILoadingStatusViewModel LoadingStatusViewModel { get; }
	}
}
