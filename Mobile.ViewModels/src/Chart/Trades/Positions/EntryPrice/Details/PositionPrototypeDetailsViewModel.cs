/*
 * Chart-scoped details view model for a position prototype. It reuses all of the base behaviour
 * and adds only an IsExpanded flag.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    [Export(InstanceKind.Instance, ExportContracts.Chart, typeof(IPositionPrototypeDetailsViewModel))]
    public class PositionPrototypeDetailsViewModel : PositionDetailsViewModelBase, IPositionPrototypeDetailsViewModel
    {
        public PositionPrototypeDetailsViewModel(
            IPosition position,
            IPipsFormatService pipsFormatService,
            IFormattedPositionSizeValueSourceFactory formattedPositionSizeValueSourceFactory,
            IProfitFormattedWithPrefixValueSourceFactory profitFormattedWithPrefixValueSourceFactory)
            : base(position, pipsFormatService, formattedPositionSizeValueSourceFactory,
                profitFormattedWithPrefixValueSourceFactory)
        {
        }

        /// <summary>
        /// Constant false, so a prototype's details never report themselves as expanded.
        /// </summary>
        public bool IsExpanded => false;
    }
}
