using System;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.AlgoModel.Indicators.Settings
{
    /// <summary>
    /// The UI thread's copy of a chart's indicators and panels.
    /// </summary>
    public interface IUIThreadIndicatorService : IDisposable
    {
        IRepositoryItems<UIThreadIndicatorGroup> IndicatorGroups { get; }

        IRepositoryItems<UIThreadIndicatorSettings> OnChartIndicators { get; }

        decimal MainPanelHeightPercentage { get; }

        event Action MainPanelHeightPercentageChanged;

        event Action IndicatorGroupsSortingChanged;
    }
}
