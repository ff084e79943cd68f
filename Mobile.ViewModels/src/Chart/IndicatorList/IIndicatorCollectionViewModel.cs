/*
 * Declares the indicator collection screen. It has an expandable indicator list, an empty flag, a
 * settable moving flag and an alerts panel. It also owns a floating action button, is navigated to
 * with an empty parameter and reports an analytic id.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface IIndicatorCollectionViewModel : IFloatingActionButtonOwner, INavigatableViewModelWithParameter<EmptyViewModelParameter>, IAnalyticIdProvider
    {
        IExpandableCollectionAdapter Indicators { get; }
        bool IsEmpty { get; }
        bool IsMoving { get; set; }
        
        IChartAlertsPanelViewModel ChartAlertsPanelViewModel { get; }

        /// <summary>
        /// Takes the index where a drag started and the index where it was dropped.
        /// </summary>
        void Move(int dragIndex, int dropIndex);
    }
}
