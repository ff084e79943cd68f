/*
 * Size control whose edited value is a Size's stake. It gets the stake constraints, the predefined
 * stakes list and a label taken from the account's deposit asset. It resets the value to the
 * default whenever the symbol's stake constraints change. Unlike lots, a stake Size is built from
 * the value alone.
 */
using Core.Container;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Controls.SizeControl.StakeControl
{
    public sealed class StakeViewModel : AbstractSizeViewModel, IStakeViewModel
    {
        /// <summary>
        /// Holds the label computed from the trading account; Label reads its Value.
        /// </summary>
        private readonly ICalculatedField<string> _labelCalculatedField;
        private readonly ISymbolNameTranslatorService _symbolNameTranslatorService;

        public StakeViewModel(ISymbolContext symbolContext,
            IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserver,
            ISizeContext sizeContext, IPredefinedSizesSourceFactory predefinedSizesSourceFactory,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            ITradingAccountInfoRepository tradingAccountInfoRepository, ISymbolNameTranslatorService symbolNameTranslatorService,
            ISizeViewModelValidator sizeViewModelValidator, IValidationAdapterFactory validationAdapterFactory) : base(
            symbolContext,
            size => size.Stake,
            sizeContext, sizeViewModelValidator,
            sizeKindValueSourceFactory, symbolContextSizeConstraintsObserver, validationAdapterFactory)
        {
            _symbolNameTranslatorService = symbolNameTranslatorService;
            // The observer is provided by the base; the handler is removed in Dispose before the
            // base is disposed.
            SymbolContextSizeConstraintsObserver.StakesChanged += OnStakeConstraintsChanged;
            // Stake items come from the stakes strategy, and the source is wrapped by
            // ToThreadSafeViewModel before being exposed.
            PredefinedValues = predefinedSizesSourceFactory.CreatePredefinedStakesSource(symbolContext).ToThreadSafeViewModel();
            // The stake is given in the deposit currency, so its name is the label; without a
            // deposit asset the generic stakes label is shown.
            _labelCalculatedField = this.CreateCalculatedField(nameof(Label), () =>
            {
                var depositAsset = tradingAccountInfoRepository.TradingAccountInfo.GetDepositAssetOrNull();
                return depositAsset == null ? MobileStrings.Stakes : _symbolNameTranslatorService.Translate(depositAsset.Name, false);
            });
            // Validation runs last, once the label field, the subscription and the predefined
            // values exist.
            RefreshErrors();
        }

        public override string Label => _labelCalculatedField.Value;

        private void OnStakeConstraintsChanged()
        {
            // A change in stake constraints discards the entered stake and restores DefaultValue.
            Size = CreateNewSize(DefaultValue, SymbolContext.Value);
        }

        protected override UISizeKind GetUISizeKind()
        {
            return UISizeKind.Stake;
        }

        protected override ISizeConstraints GetConstraints(ISymbol symbolModel)
        {
            return symbolModel.StakeConstraints;
        }

        protected override Size CreateNewSize(decimal newValue, ISymbol symbolMode)
        {
            // Only the value is needed here; lots, by contrast, also use the symbol's LotSize.
            return Size.FromStake(newValue);
        }

        public override void Dispose()
        {
            // Removed before base.Dispose so no reset reaches a disposed control.
            SymbolContextSizeConstraintsObserver.StakesChanged -= OnStakeConstraintsChanged;
            base.Dispose();
        }
    }
}
