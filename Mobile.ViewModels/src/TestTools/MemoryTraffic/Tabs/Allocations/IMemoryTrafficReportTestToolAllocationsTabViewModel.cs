/*
 * Contract for the allocations tab of the memory traffic report: a tab view model that exposes a
 * read-only list of allocation rows and is disposed with the report.
 */
using Mobile.ViewModels.Base.Tabs;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using SortingOrder = Mobile.ViewModels.TestTools.MemoryTraffic.MemoryTrafficTestToolAllocationsSortingOrder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations
{
    public interface IMemoryTrafficReportTestToolAllocationsTabViewModel : ITabViewModel, IDisposable
    {
        /// <summary>
        /// Each row is itself disposable, since the allocation view model contract extends
        /// IDisposable.
        /// </summary>
        IReadOnlyList<IMemoryTrafficAllocationViewModel> Allocations { get; }
    }
}
