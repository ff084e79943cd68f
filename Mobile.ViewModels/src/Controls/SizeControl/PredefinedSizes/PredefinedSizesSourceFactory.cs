/*
 * Creates predefined sizes sources for stakes, lots and units. Each public method differs only in
 * the strategy it hands to one shared builder. That builder wraps the strategy in a new
 * PredefinedSizesFactory with the injected validator factory, then passes the margin,
 * cancellation, exchanger and account services on to a new PredefinedSizesSource. The services are
 * shared by every source, while each source gets its own strategy, factory and, through the token
 * factory, its own cancellation token.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Exchangers;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Controls.SizeControl.LotsControl;
using Mobile.ViewModels.Controls.SizeControl.StakeControl;
using Mobile.ViewModels.Controls.SizeControl.UnitsControl;

namespace Mobile.ViewModels.Controls.SizeControl.PredefinedSizes
{
    /// <summary>
    /// Exported as IPredefinedSizesSourceFactory with InstanceKind.SingleInstance; it holds only
    /// readonly service references.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IPredefinedSizesSourceFactory))]
    public class PredefinedSizesSourceFactory : IPredefinedSizesSourceFactory
    {
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly IDepositDeferExchangerFactory _depositDeferExchangerFactory;
        private readonly IMarginEnoughService _marginEnoughService;
        private readonly IFactory<ISizeConstraints, IPredefinedSizeValidator> _predefinedSizeValidatorFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        public PredefinedSizesSourceFactory(IFactory<ISizeConstraints, IPredefinedSizeValidator> predefinedSizeValidatorFactory,
            IMarginEnoughService marginEnoughService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IDepositDeferExchangerFactory depositDeferExchangerFactory,
            IAccountCalculatedInfoProvider accountCalculatedInfoProvider)
        {
            _predefinedSizeValidatorFactory = predefinedSizeValidatorFactory;
            _marginEnoughService = marginEnoughService;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _depositDeferExchangerFactory = depositDeferExchangerFactory;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
        }

        public IPredefinedSizesSource CreatePredefinedStakesSource(ISymbolContext symbolContext)
        {
            // Used by StakeViewModel.
            return CreateSizeSourceFromStrategy(new PredefinedStakesFactoryStrategy(), symbolContext);
        }

        public IPredefinedSizesSource CreatePredefinedLotsSource(ISymbolContext symbolContext)
        {
            // Used by LotsViewModel, and so by FakeStakeViewModel as well.
            return CreateSizeSourceFromStrategy(new PredefinedLotsFactoryStrategy(), symbolContext);
        }

        public IPredefinedSizesSource CreatePredefinedUnitsSource(ISymbolContext symbolContext)
        {
            return CreateSizeSourceFromStrategy(new PredefinedUnitsFactoryStrategy(), symbolContext);
        }

        private IPredefinedSizesSource CreateSizeSourceFromStrategy(IPredefinedSizeFactoryStrategy strategy,
            ISymbolContext symbolContext)
        {
            // The returned source subscribes to the symbol context and services in its
            // constructor; disposing it removes those handlers.
            return new PredefinedSizesSource(
                symbolContext,
                new PredefinedSizesFactory(strategy, _predefinedSizeValidatorFactory),
                _marginEnoughService,
                _privateCancellationTokenFactory,
                _depositDeferExchangerFactory,
                _accountCalculatedInfoProvider);
        }
    }
}
