/*
 * A disposable holder of the array of tabs the period selector offers.
 */
using System;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public interface IPeriodSelectorTabCollection : IDisposable
    {
        ITabViewModel[] AvailableTabs { get; }
    }
}
