/*
 * Holds the main panel and an observable collection of indicator panels, and reports whether the
 * main panel is pinned. It exposes one position-change event, shaped like each panel's own event.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IPanelsCollectionViewModel : IDisposable, INotifyPropertyChanged
    {
        IMainPanelViewModel MainPanelViewModel { get; }

        bool IsMainPanelPined { get; }

        ObservableCollectionWithAsserts<IIndicatorPanelViewModel> IndicatorPanels { get; }
        event Action<ChartXCoordinateChangeArgs> PositionChangeRequested;
    }
}
