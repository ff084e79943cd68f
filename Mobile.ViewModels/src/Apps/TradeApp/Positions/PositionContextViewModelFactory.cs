/*
 * Builds position view models for a given position context. It injects the shared deposit asset
 * sources, the money formatter and the calculated-values factory once, and passes them to each new
 * instance. Every Create call returns a separate view model that creates and owns its own
 * calculated values. That view model stays subscribed to the context and the shared sources until
 * it is disposed.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.TradeApp.Positions {
    /// <summary>
    /// Registered with the container under IPositionContextViewModelFactory, so consumers resolve
    /// the interface rather than this class.
    /// </summary>
    [Export(typeof(IPositionContextViewModelFactory))]
    public sealed class PositionContextViewModelFactory : IPositionContextViewModelFactory {
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IFactory<IPositionContext, IPositionContextCalculatedValues> _positionContextCalculatedValuesFactory;

        public PositionContextViewModelFactory(
            IFactory<IPositionContext, IPositionContextCalculatedValues> positionContextCalculatedValuesFactory,
            IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource,
            IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
            IMoneyFormatter moneyFormatter) {
            _positionContextCalculatedValuesFactory = positionContextCalculatedValuesFactory;
            _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
            _moneyFormatter = moneyFormatter;
        }

        /// <summary>
        /// The view model's constructor takes the digits source before the name source, which is
        /// the reverse of this factory's constructor. Both sources share no interface, so a swap
        /// would not compile.
        /// </summary>
        public IPositionContextViewModel Create(IPositionContext positionContext) {
            return new PositionContextViewModel(positionContext, _positionContextCalculatedValuesFactory,
                _depositAssetDigitsEagerValueSource, _depositAssetNameEagerValueSource, _moneyFormatter);
        }
    }
}
