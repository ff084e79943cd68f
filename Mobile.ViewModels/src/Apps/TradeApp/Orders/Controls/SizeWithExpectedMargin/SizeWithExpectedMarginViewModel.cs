/*
 * Builds the order-size panel, made of a size input with labels, a trade-side-aware
 * estimated-margin text, a volume text and two visibility flags. Every child is created from the
 * same symbol and size contexts. The volume flag follows a separate size kind value source and a
 * broker build flag. The margin flag follows the trading account info and hides the margin for
 * live limited-risk accounts. Event handlers refresh the calculated fields, and Dispose removes
 * the handlers before disposing each owned child.
 */
using Core.Container;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;
using Core.Container.Attributes;
using Mobile.Domain.Sizes;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    [Export(InstanceKind.MultiInstancePerCompositionContainer, typeof(ISizeWithExpectedMarginViewModel))]
    public class SizeWithExpectedMarginViewModel :
        ViewModelWithPropagatedValidation,
        ISizeWithExpectedMarginViewModel
    {
        /// <summary>
        /// Recalculated on each account info update.
        /// </summary>
        private readonly ICalculatedField<bool> _isExpectedMarginVisible;
        /// <summary>
        /// Recalculated on each invalidation of the size kind value source.
        /// </summary>
        private readonly ICalculatedField<bool> _isVolumeVisible;
        private readonly IBuildConfiguration _elronexBuildConfiguration;
        private readonly IUISizeKindValueSource _sizeKindValueSource;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public SizeWithExpectedMarginViewModel(
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext,
            IStopLossContext stopLossContext,
            IBuildConfiguration elronexBuildConfiguration,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IFactory<ISymbolContext, ISizeContext, ISizeViewModelWithDescription> sizeViewModelWithDescriptionFactory,
            ITradeSideAwareExpectedMarginDescriptionValueSourceFactory expectedMarginViewModelValueSourceFactory,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            IVolumeValueSourceFactory volumeValueSourceFactory,
            IValidationAdapterFactory validationAdapterFactory) : base(validationAdapterFactory)
        {
            _elronexBuildConfiguration = elronexBuildConfiguration;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;


            // The size input is a validation child, added at the end of the constructor.
            SizeViewModelWithDescription = sizeViewModelWithDescriptionFactory.Create(symbolContext, sizeContext);
            // The margin and volume value sources are wrapped as thread-safe view models. This
            // model owns both and disposes them.
            TradeSideAwareExpectedMarginDescription =
                expectedMarginViewModelValueSourceFactory.Create(symbolContext, sizeContext, tradeSideContext, stopLossContext)
                    .ToThreadSafeViewModel();
            Volume = volumeValueSourceFactory.Create(sizeContext, symbolContext).ToThreadSafeViewModel();

            // A separate size kind source made from the symbol context alone; this model uses it
            // only for volume visibility.
            _sizeKindValueSource = sizeKindValueSourceFactory.Create(symbolContext);

            _isVolumeVisible = CalculatedFields
                .CreateCalculatedField<bool>(this, nameof(IsVolumeVisible), CalculateIsVolumeVisible);

            _isExpectedMarginVisible = CalculatedFields
                .CreateCalculatedField<bool>(this, nameof(IsExpectedMarginVisible), CalculateIsExpectedMarginVisible);

            // Subscriptions are made after both fields are created, so a handler never refreshes a
            // null field.
            _sizeKindValueSource.Invalidated += OnSizeKindValueSourceInvalidated;

            _tradingAccountInfoRepository.TradingAccountInfo.Updated += OnTradingAccountInfoUpdated;

            AddChildrenForValidation(SizeViewModelWithDescription);
        }


        public ISizeViewModelWithDescription SizeViewModelWithDescription { get; }

        public IThreadSafeValueSourceViewModel<string> TradeSideAwareExpectedMarginDescription { get; }

        public IThreadSafeValueSourceViewModel<string> Volume { get; }

        public bool IsVolumeVisible => _isVolumeVisible.Value;

        public bool IsExpectedMarginVisible => _isExpectedMarginVisible.Value;


        private void OnTradingAccountInfoUpdated()
        {
            _isExpectedMarginVisible.Refresh();
        }

        /// <summary>
        /// Hidden only when the account is both limited-risk and live. A limited-risk demo account
        /// or a live account without limited risk still shows the margin.
        /// </summary>
        private bool CalculateIsExpectedMarginVisible()
        {
            return !(_tradingAccountInfoRepository.TradingAccountInfo.IsLimitedRisk &&
                _tradingAccountInfoRepository.TradingAccountInfo.Type == EnvironmentType.Live);
        }

        private void OnSizeKindValueSourceInvalidated()
        {
            _isVolumeVisible.Refresh();
        }

        private bool CalculateIsVolumeVisible()
        {
            // Volume is shown only when size is entered in lots and the build is not flagged
            // IsElronexBroker. Stakes, volume and amount sizes never show it.
            return !_elronexBuildConfiguration.IsElronexBroker && _sizeKindValueSource.Value == UISizeKind.Lot;
        }

        /// <summary>
        /// Unsubscribes first, so no refresh reaches a disposed child. Then it disposes every child
        /// this model created.
        /// </summary>
        public override void Dispose()
        {
            _sizeKindValueSource.Invalidated -= OnSizeKindValueSourceInvalidated;

            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;

            Volume.Dispose();
            TradeSideAwareExpectedMarginDescription.Dispose();

            SizeViewModelWithDescription.Dispose();
            _sizeKindValueSource.Dispose();

            base.Dispose();
        }



    }
}
