/*
 * Size control whose edited value is a Size's quantity in lots. The base class receives the
 * quantity selector and the shared collaborators. This class adds the lots constraints, the
 * predefined lots list and a reset of the value whenever the symbol's lots constraints change.
 * Dispose removes that subscription before the base is torn down.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.SizeControl.LotsControl
{
    public class LotsViewModel : AbstractSizeViewModel, ILotsViewModel
    {
        public LotsViewModel(ISymbolContext symbolContext,
            IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserver,
            ISizeContext sizeContext, IPredefinedSizesSourceFactory predefinedSizesSourceFactory,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            ISizeViewModelValidator sizeViewModelValidator, IValidationAdapterFactory validationAdapterFactory) : base(
            symbolContext,
            size => size.Quantity,
            sizeContext, sizeViewModelValidator,
            sizeKindValueSourceFactory, symbolContextSizeConstraintsObserver, validationAdapterFactory)
        {
            // The observer comes from the base, which builds it from the factory passed in; the
            // handler is removed again in Dispose.
            SymbolContextSizeConstraintsObserver.LotsChanged += OnLotsConstraintsChanged;
            PredefinedValues = predefinedSizesSourceFactory.CreatePredefinedLotsSource(symbolContext).ToThreadSafeViewModel();
            // Runs after the subscription and PredefinedValues are set, so the first error check
            // sees a fully built control.
            RefreshErrors();
        }

        private void OnLotsConstraintsChanged()
        {
            // Any change to the lots constraints drops the entered value and goes back to
            // DefaultValue for the current symbol.
            Size = CreateNewSize(DefaultValue, SymbolContext.Value);
        }

        public override string Label { get; } = MobileStrings.LotsAsObjective;

        protected override UISizeKind GetUISizeKind()
        {
            return UISizeKind.Lots;
        }

        protected override ISizeConstraints GetConstraints(ISymbol symbolModel)
        {
            return symbolModel.LotsConstraints;
        }

        protected override Size CreateNewSize(decimal newValue, ISymbol symbolModel)
        {
            // The same quantity gives different sizes on symbols with different LotSize, so the
            // symbol is needed here.
            return Size.FromQuantity(newValue, symbolModel.LotSize);
        }

        public override void Dispose()
        {
            // Removed before base.Dispose so no constraint change reaches a disposed control.
            SymbolContextSizeConstraintsObserver.LotsChanged -= OnLotsConstraintsChanged;
            base.Dispose();
        }
    }
}
