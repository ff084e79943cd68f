/*
 * Declares the positions tab. It has a flat UI-thread collection of position view models and an
 * expandable adapter for aggregated rows, with flags that choose which presentation is shown. It
 * also has a close-positions command with its own visibility flag, a loading status, a count and
 * an empty-list flag.
 */
using Core.Binding.Core;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface IPositionsTabViewModel : ITabViewModel, IActionButtonOwner, ITitleAndBadgeProvider
    {
        UIThreadCollection<IPositionViewModel> Positions { get; }
        public IExpandableCollectionAdapter AggregatedPositions { get; }
        IMobileCommand ClosePositionsCommand { get; }
        bool IsClosePositionsCommandVisible { get; }
        ILoadingStatusViewModel LoadingStatusViewModel { get; }
        int PositionsCount { get; }
        bool IsShowingPositionsTableView { get; }
        bool IsShowingAggregatedPositions { get; }
        bool IsListEmpty { get; }
    }
}
