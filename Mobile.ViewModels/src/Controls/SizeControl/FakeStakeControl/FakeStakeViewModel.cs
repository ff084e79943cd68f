/*
 * A lots control that presents itself as stakes. It inherits all of LotsViewModel's behaviour:
 * sizes are still built from a quantity and the symbol's lot size, checked against lots
 * constraints and offered from the predefined lots list. Only the label and the reported UI size
 * kind differ.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.LotsControl;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl.FakeStakeControl
{
    public sealed class FakeStakeViewModel : LotsViewModel, IFakeStakeViewModel
    {
        public FakeStakeViewModel(ISymbolContext symbolContext,
            IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserver,
            ISizeContext sizeContext, IPredefinedSizesSourceFactory predefinedSizesSourceFactory,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            ISizeViewModelValidator sizeViewModelValidator, IValidationAdapterFactory validationAdapterFactory) : base(
            symbolContext,
            symbolContextSizeConstraintsObserver, sizeContext, predefinedSizesSourceFactory, sizeKindValueSourceFactory,
            sizeViewModelValidator, validationAdapterFactory)
        {
        }

        /// <summary>
        /// Shows the stakes caption even though the values underneath are lots.
        /// </summary>
        public override string Label { get; } = MobileStrings.Stakes;

        protected override UISizeKind GetUISizeKind()
        {
            // Reported as FakeStakes instead of Lots, which is what sets this control apart for
            // code reading the size kind.
            return UISizeKind.FakeStakes;
        }
    }
}
