/*
 * Keeps the UI-thread indicator instances as repository items. AddIndicator needs settings and a
 * panel context, while RemoveIndicator needs only the settings. IndicatorAllValuesChanged passes
 * no arguments.
 */
using System;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    public interface IUIThreadIndicatorInstanceRepository : IDisposable
    {
        IRepositoryItems<IUIThreadIndicatorInstance> Instances { get; }
        void AddIndicator(UIThreadIndicatorSettings settings, IPanelContext panelContext);
        void RemoveIndicator(UIThreadIndicatorSettings settings);

        event Action IndicatorAllValuesChanged;
    }
}
