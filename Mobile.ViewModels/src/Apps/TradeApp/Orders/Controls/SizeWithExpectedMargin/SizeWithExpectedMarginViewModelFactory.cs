/*
 * Shared factory that holds the container-injected services and builds a new
 * size-with-expected-margin view model on each call. It combines the per-order contexts passed to
 * Create with these shared dependencies.
 */
using Core.Container;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.Validation;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    [Export(InstanceKind.SharedInCompositionContainer, typeof(ISizeWithExpectedMarginViewModelFactory))]
    public sealed class SizeWithExpectedMarginViewModelFactory : ISizeWithExpectedMarginViewModelFactory
    {
        /// <summary>
        /// A single instance of each dependency is passed to every view model this factory creates.
        /// </summary>
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ITradeSideAwareExpectedMarginDescriptionValueSourceFactory _expectedMarginViewModelValueSourceFactory;
        private readonly IFactory<ISymbolContext, IUISizeKindValueSource> _sizeKindValueSourceFactory;
        private readonly IFactory<ISymbolContext, ISizeContext, ISizeViewModelWithDescription>
            _sizeViewModelWithDescriptionFactory;

        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        private readonly IVolumeValueSourceFactory _volumeValueSourceFactory;

        /// <summary>
        /// Only stores the dependencies; no child objects are built until Create is called.
        /// </summary>
        public SizeWithExpectedMarginViewModelFactory(
            IBuildConfiguration buildConfiguration,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IFactory<ISymbolContext, ISizeContext, ISizeViewModelWithDescription>
                sizeViewModelWithDescriptionFactory,
            ITradeSideAwareExpectedMarginDescriptionValueSourceFactory expectedMarginViewModelValueSourceFactory,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            IVolumeValueSourceFactory volumeValueSourceFactory,
            IValidationAdapterFactory validationAdapterFactory)
        {
            _buildConfiguration = buildConfiguration;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _sizeViewModelWithDescriptionFactory = sizeViewModelWithDescriptionFactory;
            _expectedMarginViewModelValueSourceFactory = expectedMarginViewModelValueSourceFactory;
            _sizeKindValueSourceFactory = sizeKindValueSourceFactory;
            _volumeValueSourceFactory = volumeValueSourceFactory;
            _validationAdapterFactory = validationAdapterFactory;
        }

        /// <summary>
        /// Each call returns a new instance. That instance subscribes to account info updates in
        /// its constructor, so the caller must dispose it to remove the handler.
        /// </summary>
        public ISizeWithExpectedMarginViewModel Create(
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext,
            IStopLossContext stopLossContext)
        {
            return new SizeWithExpectedMarginViewModel(
                symbolContext,
                sizeContext,
                tradeSideContext,
                stopLossContext,
                _buildConfiguration,
                _tradingAccountInfoRepository,
                _sizeViewModelWithDescriptionFactory,
                _expectedMarginViewModelValueSourceFactory,
                _sizeKindValueSourceFactory,
                _volumeValueSourceFactory,
                _validationAdapterFactory);
        }
    }
}
