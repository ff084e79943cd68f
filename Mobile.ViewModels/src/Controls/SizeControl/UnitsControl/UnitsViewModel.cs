/*
 * Size editor for sizes entered in units. It plugs into the shared base by supplying the units
 * constraints, the Volume projection of a Size, and Size.FromVolume for new values. It adds a
 * thread-safe list of predefined unit sizes, and shows the symbol's measurement units as its label
 * only while quick trade is enabled. A change of units constraints resets the size to the default
 * value.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;

namespace Mobile.ViewModels.Controls.SizeControl.UnitsControl
{
  public sealed class UnitsViewModel : AbstractSizeViewModel, IUnitsViewModel
  {
    private readonly ICalculatedField<string> _labelField;

    public UnitsViewModel(ISymbolContext symbolContext,
                          IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserver,
                          ISizeContext sizeContext,
                          IPredefinedSizesSourceFactory predefinedSizesSourceFactory,
                          IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
                          ISizeViewModelValidator sizeViewModelValidator,
                          IQuickTradeService quickTradeService,
                          IValidationAdapterFactory validationAdapterFactory)
      : base(symbolContext, size => size.Volume, sizeContext, sizeViewModelValidator, sizeKindValueSourceFactory, symbolContextSizeConstraintsObserver, validationAdapterFactory)
    {
      SymbolContextSizeConstraintsObserver.UnitsChanged += OnUnitsConstraintsChanged;

      PredefinedValues = predefinedSizesSourceFactory.CreatePredefinedUnitsSource(symbolContext).ToThreadSafeViewModel();
      _labelField = this.CreateCalculatedField(nameof(Label), () => quickTradeService.IsQuickTradeEnabled ? symbolContext.Value.MeasurementUnits : string.Empty);

      // Errors are refreshed only after the subscription, the predefined values and the label are
      // set up.
      RefreshErrors();
    }

    public override string Label => _labelField.Value;

    private void OnUnitsConstraintsChanged()
    {
      // The size is rebuilt from the default value with the current symbol's lot size, so a value
      // entered under the old constraints is not kept.
      Size = CreateNewSize(DefaultValue, SymbolContext.Value);
    }

    protected override UISizeKind GetUISizeKind()
    {
      return UISizeKind.Units;
    }

    protected override ISizeConstraints GetConstraints(ISymbol symbolModel)
    {
      return symbolModel.UnitsConstraints;
    }

    protected override Size CreateNewSize(decimal newValue, ISymbol symbolModel)
    {
      return Size.FromVolume(newValue, symbolModel.LotSize);
    }

    protected override void OnSymbolChanged()
    {
      base.OnSymbolChanged();
      // The label depends on the symbol's measurement units, so it is recomputed after the base
      // has handled the new symbol.
      _labelField.Refresh();
    }

    public override void Dispose()
    {
      SymbolContextSizeConstraintsObserver.UnitsChanged -= OnUnitsConstraintsChanged;
      base.Dispose();
    }
  }
}
