/*
 * Builds a ChartPositionProtectionViewModel for each protection it is given. It holds the shared
 * services it receives once, through its constructor. Each Create call combines those services
 * with the per-call protection, entry price source and panel context. The container exports it for
 * IChartPositionProtectionViewModelFactory under the "Chart" key.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Protection;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    /// <summary>
    /// The export attribute is how the container provides this type wherever
    /// IChartPositionProtectionViewModelFactory is requested in the "Chart" scope.
    /// </summary>
    [Export(InstanceKind.Default, "Chart", new[] { typeof(IChartPositionProtectionViewModelFactory) })]
    public class ChartPositionProtectionViewModelFactory : IChartPositionProtectionViewModelFactory
    {
        private readonly IPositionProtectionDetailsViewModelFactory _positionProtectionDetailsViewModelFactory;
        private readonly IFactory<IProtection, IProtectionPriceValueSource> _protectionPriceValueSourceFactory;
        private readonly IPositionProtectionIsValidValueSourceFactory _positionProtectionIsValidValueSourceFactory;
        private readonly IProtectionContextFactory _protectionContextFactory;
        private readonly IProtectionAdditionDetector _protectionAdditionDetector;
        private readonly IProtectionViewModelStateCalculator _protectionViewModelStateCalculator;

        // The services are only stored here; each view model built later creates its own price
        // source, contexts and validity source from them.
        public ChartPositionProtectionViewModelFactory(IFactory<IProtection, IProtectionPriceValueSource> protectionPriceValueSourceFactory,
                                                       IPositionProtectionDetailsViewModelFactory positionProtectionDetailsViewModelFactory,
                                                       IProtectionViewModelStateCalculator protectionViewModelStateCalculator,
                                                       IPositionProtectionIsValidValueSourceFactory positionProtectionIsValidValueSourceFactory,
                                                       IProtectionContextFactory protectionContextFactory, IProtectionAdditionDetector protectionAdditionDetector)
        {
            _protectionPriceValueSourceFactory = protectionPriceValueSourceFactory;
            _positionProtectionDetailsViewModelFactory = positionProtectionDetailsViewModelFactory;
            _protectionViewModelStateCalculator = protectionViewModelStateCalculator;
            _positionProtectionIsValidValueSourceFactory = positionProtectionIsValidValueSourceFactory;
            _protectionContextFactory = protectionContextFactory;
            _protectionAdditionDetector = protectionAdditionDetector;
        }

        // Returns a new view model on every call, and the caller disposes it, which also disposes
        // the price source, contexts and details it created.
        public IChartProtectionViewModel Create(IPositionProtection positionProtection,
                                                IEntryPriceValidatableValueSource entryPriceValidatableValueSource, IPanelContext panelContext)
        {
            return new ChartPositionProtectionViewModel(positionProtection,
                                                        entryPriceValidatableValueSource,
                                                        panelContext,
                                                        _protectionPriceValueSourceFactory,
                                                        _positionProtectionDetailsViewModelFactory,
                                                        _protectionViewModelStateCalculator,
                                                        _positionProtectionIsValidValueSourceFactory,
                                                        _protectionContextFactory, _protectionAdditionDetector);
        }
    }
}
