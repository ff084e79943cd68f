/*
 * Returns an array of market snapshot value view models for one panel context.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Title.CurrentBar;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IMarketSnapshotValuesFactory
    {
        IMarketSnapshotValueUIThreadViewModel[] Create(IPanelContext panelContext);
    }
}
