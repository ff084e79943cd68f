/*
 * Navigable, disposable details screen for one performance measure, exposing its analytics screen
 * id and title.
 */
using Mobile.ViewModels.Base;
using System;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public interface IPerformanceMeasureDetailsViewModel : INavigatableViewModel, IDisposable
    {
        string AnalyticScreenId { get; }
        string Title { get; }
    }
}
