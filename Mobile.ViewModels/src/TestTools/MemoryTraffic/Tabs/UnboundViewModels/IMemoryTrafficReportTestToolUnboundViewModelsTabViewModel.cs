/*
 * Tab of the memory traffic report that shows its unbound view models as one string.
 */
using Mobile.ViewModels.Base.Tabs;
using System;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels
{
    public interface IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel : ITabViewModel, IDisposable
    {
        string UnboundViewModels { get; }
    }
}
