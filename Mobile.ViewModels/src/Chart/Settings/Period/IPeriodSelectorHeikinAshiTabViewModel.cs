/*
 * Disposable tab view model for the Heikin Ashi period selector.
 */
using System;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public interface IPeriodSelectorHeikinAshiTabViewModel : ITabViewModel, IDisposable
    {
    }
}
