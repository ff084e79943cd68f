/*
 * A panel value view model for a market snapshot that needs disposing.
 */
using System;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IMarketSnapshotValueUIThreadViewModel : IPanelValueViewModel, IDisposable
    {
    }
}
