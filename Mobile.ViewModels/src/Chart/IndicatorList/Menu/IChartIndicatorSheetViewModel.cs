/*
 * Declares the indicator sheet: recently used indicator items in a UI-thread collection, a flag
 * saying whether they are visible, search and edit commands, and an Initialize step.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    public interface IChartIndicatorSheetViewModel : IViewModel, System.IDisposable
    {
        UIThreadCollection<IChartRecentlyUsedIndicatorViewModel> RecentlyUsedIndicators { get; }
        IMobileCommand Search { get; }
        IMobileCommand Edit { get; }
        bool IsRecentlyUsedIndicatorsVisible { get; }
        
        void Initialize();
    }
}
