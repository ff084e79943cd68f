/*
 * A variant of the aggregate-positions toolbar item that passes false as the base's first
 * constructor argument, along with the aggregated-position mode service. It reports Kind
 * UnaggregatePositions, and all other behaviour comes from the base class.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    [Export(InstanceKind.PerDependency, typeof(IUnaggregatePositionsToolbarItemViewModel))]
    public class UnaggregatePositionsToolbarItemViewModel : AggregatePositionsToolbarItemViewModelBase, IUnaggregatePositionsToolbarItemViewModel
    {
        public UnaggregatePositionsToolbarItemViewModel(IMobileAggregatedPositionModeService mobileAggregatedPositionModeService)
            : base(false, mobileAggregatedPositionModeService)
        {
        }

        public override TabToolbarItemKind Kind => TabToolbarItemKind.UnaggregatePositions;
    }
}
