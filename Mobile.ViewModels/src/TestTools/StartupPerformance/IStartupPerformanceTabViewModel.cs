using System;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public interface IStartupPerformanceTabViewModel : ITabViewModel, IDisposable
    {
        /// <summary>
        /// Builds the tab's rows; called once before the tab is shown.
        /// </summary>
        void Initialize();
    }
}
