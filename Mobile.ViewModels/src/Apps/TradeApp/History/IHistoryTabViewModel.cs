/*
 * History tab. It holds a UI-thread collection of deal rows, thread-safe realized and realized
 * total P&L, a filter description, a tabs view type, a loading status and a header view model, and
 * it listens for culture changes.
 */
using System.ComponentModel;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Apps.TradeApp.History.Header;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IHistoryTabViewModel : ITabViewModel, INotifyPropertyChanged, IAnalyticIdProvider, ITitleProvider, ICurrentCultureChangedListener
	{
		/// <summary>
		/// This is the concrete UIThreadCollection, as in the bonuses tab.
		/// </summary>
		UIThreadCollection<IDealViewModel> Items { get; }
        IThreadSafeValueSourceViewModel<decimal> RealizedPL { get; }
        IThreadSafeValueSourceViewModel<decimal> RealizedTotalPL { get; }
		string FilterDescriptionString { get; }
		TabsViewType TabsViewType { get; }
        ILoadingStatusViewModel LoadingStatusViewModel { get; }
		IHistoryTabHeaderViewModelBase HistoryTabHeaderViewModel { get; }
	}
}
