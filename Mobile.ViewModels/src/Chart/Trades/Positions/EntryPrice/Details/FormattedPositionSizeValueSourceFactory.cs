/*
 * Process-wide factory in the "Chart" scope. It wraps each position in a new
 * FormattedPositionSizeValueSource and passes along the one size-formatting factory it was given.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    [Export(InstanceKind.SingleInstancePerProcess, "Chart", typeof(IFormattedPositionSizeValueSourceFactory))]
    public class FormattedPositionSizeValueSourceFactory : IFormattedPositionSizeValueSourceFactory
    {
        public FormattedPositionSizeValueSourceFactory(IFormattedSizeValueSourceFactory formattedSizeValueSourceFactory)
        {
            _formattedSizeValueSourceFactory = formattedSizeValueSourceFactory;
        }

        /// <summary>
        /// The caller owns the returned source and must Dispose it to detach it from the position's
        /// Updated event.
        /// </summary>
        public IValueSourcePerDependency<string> Create(IPosition position)
        {
            return new FormattedPositionSizeValueSource(position, _formattedSizeValueSourceFactory);
        }

        private readonly IFormattedSizeValueSourceFactory _formattedSizeValueSourceFactory;
    }
}
