/*
 * Builds LotsViewModel instances for a given size and symbol context. The container supplies the
 * collaborators once, and each Create call passes them to a new view model together with the
 * caller's two contexts. All view models from one factory therefore share the same predefined
 * sizes source factory, validator and validation adapter factory. Their per-symbol observer and
 * size kind value source are left to the injected factories.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl.LotsControl
{
    /// <summary>
    /// Exported as ILotsViewModelFactory with InstanceKind.SingleInstance; the class keeps only
    /// readonly references, so a shared instance holds no per-call state.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ILotsViewModelFactory))]
    public class LotsViewModelFactory : ILotsViewModelFactory
    {
        private readonly IPredefinedSizesSourceFactory _predefinedSizesSourceFactory;
        private readonly IFactory<ISymbolContext, IUISizeKindValueSource> _sizeKindValueSourceFactory;
        private readonly ISizeViewModelValidator _sizeViewModelValidator;

        private readonly IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver>
            _symbolContextSizeConstraintsObserverFactory;

        private readonly IValidationAdapterFactory _validationAdapterFactory;

        public LotsViewModelFactory(IPredefinedSizesSourceFactory predefinedSizesSourceFactory,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserverFactory,
            ISizeViewModelValidator sizeViewModelValidator, IValidationAdapterFactory validationAdapterFactory)
        {
            _predefinedSizesSourceFactory = predefinedSizesSourceFactory;
            _sizeKindValueSourceFactory = sizeKindValueSourceFactory;
            _symbolContextSizeConstraintsObserverFactory = symbolContextSizeConstraintsObserverFactory;
            _sizeViewModelValidator = sizeViewModelValidator;
            _validationAdapterFactory = validationAdapterFactory;
        }

        /// <summary>
        /// Argument order differs from this method's: symbolContext comes first in the constructor,
        /// sizeContext third.
        /// </summary>
        public ILotsViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext)
        {
            return new LotsViewModel(symbolContext, _symbolContextSizeConstraintsObserverFactory, sizeContext,
                _predefinedSizesSourceFactory, _sizeKindValueSourceFactory, _sizeViewModelValidator,
                _validationAdapterFactory);
        }
    }
}
