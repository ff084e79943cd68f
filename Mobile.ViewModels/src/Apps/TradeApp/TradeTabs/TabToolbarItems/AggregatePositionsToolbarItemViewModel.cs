/*
 * Concrete toolbar item that passes true to the aggregation base, so it shows only while
 * aggregated position mode is on, and its command turns that mode off.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    [Export(InstanceKind.Transient, typeof(IAggregatePositionsToolbarItemViewModel))]
    public class AggregatePositionsToolbarItemViewModel : AggregatePositionsToolbarItemViewModelBase,
        IAggregatePositionsToolbarItemViewModel
    {
        /// <summary>
        /// The true argument is the mode this item is shown for. Its command sets the opposite
        /// mode, so here it sets aggregation to false.
        /// </summary>
        public AggregatePositionsToolbarItemViewModel(
            IMobileAggregatedPositionModeService mobileAggregatedPositionModeService)
            : base(true, mobileAggregatedPositionModeService)
        {
        }

        public override TabToolbarItemKind Kind => TabToolbarItemKind.AggregatePositions;
    }
}
