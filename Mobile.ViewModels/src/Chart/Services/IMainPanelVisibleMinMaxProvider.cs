using System;

namespace Mobile.ViewModels.Chart.Services
{
    /// <summary>
    /// Provides min and max values of visible data on main chart panel
    /// </summary>
    public interface IMainPanelVisibleMinMaxProvider : IDisposable
    {
        /// <summary>
        /// Null when no data is visible.
        /// </summary>
        MinMax? Calculate();
    }
}
