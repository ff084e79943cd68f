/*
 * Creates SizeViewModel instances for a given size and symbol context. The factory receives its
 * dependencies once: the size-kind value source factory, the four editor factories, the
 * limited-risk-account value source and the validation adapter factory. It passes the same
 * instances into every view model it builds, so only the two contexts differ between calls.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.FakeStakeControl;
using Mobile.ViewModels.Controls.SizeControl.LotsControl;
using Mobile.ViewModels.Controls.SizeControl.StakeControl;
using Mobile.ViewModels.Controls.SizeControl.UnitsControl;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl
{
  [Export(typeof(ISizeViewModelFactory))]
  public class SizeViewModelFactory : ISizeViewModelFactory
  {
    private readonly IFakeStakeViewModelFactory _fakeStakeViewModelFactory;
    /// <summary>
    /// One limited-risk-account value source is shared by every view model this factory creates.
    /// Each view model subscribes to its Invalidated event and unsubscribes on Dispose.
    /// </summary>
    private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;
    private readonly ILotsViewModelFactory _lotsViewModelFactory;
    private readonly IFactory<ISymbolContext, IUISizeKindValueSource> _sizeKindValueSourceFactory;
    private readonly IStakeViewModelFactory _stakeViewModelFactory;
    private readonly IUnitsViewModelFactory _unitsViewModelFactory;
    private readonly IValidationAdapterFactory _validationAdapterFactory;

    public SizeViewModelFactory(IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
                                 IStakeViewModelFactory stakeViewModelFactory,
                                 IUnitsViewModelFactory unitsViewModelFactory,
                                 ILotsViewModelFactory lotsViewModelFactory,
                                 IFakeStakeViewModelFactory fakeStakeViewModelFactory,
                                 IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource,
                                 IValidationAdapterFactory validationAdapterFactory)
    {
      _sizeKindValueSourceFactory = sizeKindValueSourceFactory;
      _stakeViewModelFactory = stakeViewModelFactory;
      _unitsViewModelFactory = unitsViewModelFactory;
      _lotsViewModelFactory = lotsViewModelFactory;
      _fakeStakeViewModelFactory = fakeStakeViewModelFactory;
      _isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;
      _validationAdapterFactory = validationAdapterFactory;
    }

    /// <summary>
    /// Each call returns a new view model. Disposing it releases its subscriptions to the shared
    /// sources and any editors it created.
    /// </summary>
    public ISizeViewModel Create(ISizeContext sizeContext,
                                 ISymbolContext symbolContext)
    {
      return new SizeViewModel(sizeContext,
                               symbolContext,
                               _sizeKindValueSourceFactory,
                               _stakeViewModelFactory,
                               _unitsViewModelFactory,
                               _lotsViewModelFactory,
                               _fakeStakeViewModelFactory,
                               _isLimitedRiskAccountEagerValueSource,
                              _validationAdapterFactory);
    }
  }
}
