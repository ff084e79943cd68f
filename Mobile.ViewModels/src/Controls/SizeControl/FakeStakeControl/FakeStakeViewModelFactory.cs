/*
 * Application-wide factory that creates a new FakeStakeViewModel for each pair of size context and
 * symbol context. It holds the predefined-sizes, size-kind, size-constraints and validation
 * dependencies once and hands the same instances to every view model it creates. Only the two
 * contexts come from each Create call.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl.FakeStakeControl
{
[Export(InstanceKind.SingleInstancePerApplication, typeof(IFakeStakeViewModelFactory))]
public class FakeStakeViewModelFactory : IFakeStakeViewModelFactory
{
	/// <summary>
	/// All five dependencies are only stored here; nothing is created until Create is called.
	/// </summary>
	public FakeStakeViewModelFactory(IPredefinedSizesSourceFactory predefinedSizesSourceFactory,
									 IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
									 IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserverFactory,
									 ISizeViewModelValidator sizeViewModelValidator,
									 IValidationAdapterFactory validationAdapterFactory)
	{
		_predefinedSizesSourceFactory = predefinedSizesSourceFactory;
		_sizeKindValueSourceFactory = sizeKindValueSourceFactory;
		_symbolContextSizeConstraintsObserverFactory = symbolContextSizeConstraintsObserverFactory;
		_sizeViewModelValidator = sizeViewModelValidator;
		_validationAdapterFactory = validationAdapterFactory;
	}

	#region IFakeStakeViewModelFactory Members

	public IFakeStakeViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext)
	{
		// The argument order differs from Create's parameters: the symbol context comes first and
		// the size context third, after the constraints-observer factory. The single validator
		// instance passed here is shared by every created view model.
		return new FakeStakeViewModel(symbolContext, _symbolContextSizeConstraintsObserverFactory, sizeContext, _predefinedSizesSourceFactory, _sizeKindValueSourceFactory, _sizeViewModelValidator, _validationAdapterFactory);
	}

	#endregion

	private readonly IPredefinedSizesSourceFactory _predefinedSizesSourceFactory;
	private readonly IFactory<ISymbolContext, IUISizeKindValueSource> _sizeKindValueSourceFactory;
	private readonly ISizeViewModelValidator _sizeViewModelValidator;
	private readonly IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> _symbolContextSizeConstraintsObserverFactory;
	private readonly IValidationAdapterFactory _validationAdapterFactory;
}
}
