/*
 * Hosts the size input and switches between four editors (units, lots, stake and fake stake)
 * according to a thread-safe size-kind value source. Each editor is created lazily on first
 * selection and the same instance is reused afterwards. When the kind changes, the calculated
 * SizeValuesViewModel field is refreshed. The newly current editor then replaces the previous one
 * as the single child whose validation propagates to this view model. A separate calculated field
 * mirrors the limited-risk-account value source.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.FakeStakeControl;
using Mobile.ViewModels.Controls.SizeControl.LotsControl;
using Mobile.ViewModels.Controls.SizeControl.StakeControl;
using Mobile.ViewModels.Controls.SizeControl.UnitsControl;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Validation;
using System;
using Core.Container;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.SizeControl
{
  public class SizeViewModel : ViewModelWithPropagatedValidation, ISizeViewModel
  {
    private Lazy<IFakeStakeViewModel> _fakeStakeViewModelLazy;
    private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;
    private readonly ICalculatedField<bool> _isLimitedRiskAccount;
    private Lazy<ILotsViewModel> _lotsViewModelLazy;
    private Lazy<IStakeViewModel> _stakeViewModelLazy;
    private readonly ICalculatedField<ISizeValuesViewModel> _sizeValuesViewModelField;
    private Lazy<IUnitsViewModel> _unitsViewModelLazy;

    private IViewModelWithValidation _currentValidatedChild;

    public SizeViewModel(ISizeContext sizeContext,
                         ISymbolContext symbolContext,
                         IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
                         IStakeViewModelFactory stakeViewModelFactory,
                         IUnitsViewModelFactory unitsViewModelFactory,
                         ILotsViewModelFactory lotsViewModelFactory,
                         IFakeStakeViewModelFactory fakeStakeViewModelFactory,
                         IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource,
                         IValidationAdapterFactory validationAdapterFactory) : base(validationAdapterFactory)
    {
      _isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;

      // Factories run only when a kind is first selected; every editor gets the same size and
      // symbol contexts.
      _stakeViewModelLazy = new Lazy<IStakeViewModel>(() => stakeViewModelFactory.Create(sizeContext, symbolContext));
      _unitsViewModelLazy = new Lazy<IUnitsViewModel>(() => unitsViewModelFactory.Create(sizeContext, symbolContext));
      _lotsViewModelLazy = new Lazy<ILotsViewModel>(() => lotsViewModelFactory.Create(sizeContext, symbolContext));
      _fakeStakeViewModelLazy = new Lazy<IFakeStakeViewModel>(() => fakeStakeViewModelFactory.Create(sizeContext, symbolContext));

      _isLimitedRiskAccountEagerValueSource.Invalidated += OnLimitedRiskAccountValueSourceValueChanged;
      _isLimitedRiskAccount = this.CreateCalculatedField(nameof(IsLimitedRiskAccount), () => _isLimitedRiskAccountEagerValueSource.Value);

      // Kind must be assigned before the SizeValuesViewModel field is created and read, because
      // GetSizeValuesViewModel reads Kind.Value.
      Kind = sizeKindValueSourceFactory.Create(symbolContext).ToThreadSafeViewModel();

      _sizeValuesViewModelField = this.CreateCalculatedField(nameof(SizeValuesViewModel), GetSizeValuesViewModel);

      // Reads SizeValuesViewModel, which creates the editor for the initial kind.
      RegisterChildForValidation();

      Kind.ValueSourceInvalidated += OnKindValueSourceInvalidated;
    }

    public IThreadSafeValueSourceViewModel<UISizeKind> Kind { get; }

    public bool IsLimitedRiskAccount => _isLimitedRiskAccount.Value;

    public ISizeValuesViewModel SizeValuesViewModel => _sizeValuesViewModelField.Value;

    private void OnLimitedRiskAccountValueSourceValueChanged()
    {
      _isLimitedRiskAccount.Refresh();
    }

    private void RegisterChildForValidation()
    {
      // Only one editor is validated at a time. The previous one is removed before the current one
      // is added, so errors from a hidden editor stop propagating.
      if(_currentValidatedChild != null)
      {
        RemoveChildrenFromValidation(_currentValidatedChild);
      }

      _currentValidatedChild = SizeValuesViewModel;
      AddChildrenForValidation(_currentValidatedChild);
    }

    private ISizeValuesViewModel GetSizeValuesViewModel()
    {
      switch(Kind.Value)
      {
        case UISizeKind.Units:
          return _unitsViewModelLazy.Value;
        case UISizeKind.Lot:
          return _lotsViewModelLazy.Value;
        case UISizeKind.Stake:
          return _stakeViewModelLazy.Value;
        case UISizeKind.FakeStake:
          return _fakeStakeViewModelLazy.Value;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    private void OnKindValueSourceInvalidated()
    {
      // The refresh must come first so that RegisterChildForValidation reads the editor for the
      // new kind.
      _sizeValuesViewModelField.Refresh();
      RegisterChildForValidation();
    }

    public override void Dispose()
    {
      Kind.ValueSourceInvalidated -= OnKindValueSourceInvalidated;
      Kind.Dispose();

      // Only editors that were actually created are disposed; reading Value on an unused Lazy
      // would create an editor just to dispose it.
      if(_stakeViewModelLazy.IsValueCreated)
      {
        _stakeViewModelLazy.Value.Dispose();
      }

      if(_unitsViewModelLazy.IsValueCreated)
      {
        _unitsViewModelLazy.Value.Dispose();
      }

      if(_lotsViewModelLazy.IsValueCreated)
      {
        _lotsViewModelLazy.Value.Dispose();
      }

      if(_fakeStakeViewModelLazy.IsValueCreated)
      {
        _fakeStakeViewModelLazy.Value.Dispose();
      }

      // Unsubscribing stops the shared value source from calling into this disposed instance.
      _isLimitedRiskAccountEagerValueSource.Invalidated -= OnLimitedRiskAccountValueSourceValueChanged;

      _stakeViewModelLazy = null;
      _lotsViewModelLazy = null;
      _unitsViewModelLazy = null;
      _fakeStakeViewModelLazy = null;
      _currentValidatedChild = null;

      base.Dispose();
    }
  }
}
