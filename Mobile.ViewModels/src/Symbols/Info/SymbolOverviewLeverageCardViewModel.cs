/*
 * Keeps a card's list of leverage tier view models in step with the current symbol's dynamic
 * leverage. At construction and on each symbol context change, it asks the repository for
 * leverage. On success it moves its Updated subscription to the new leverage object, rebuilds
 * Tiers through the factory and shows the card. If dynamic leverage isn't supported, it hides the
 * card instead. Culture changes and leverage updates also rebuild Tiers, and Dispose detaches all
 * three subscriptions.
 */
using System.Collections.Generic;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;
using Mobile.ViewModels.Instrumentation.ValueStorage;

namespace Mobile.ViewModels.Symbols.Info;

public class SymbolOverviewLeverageCardViewModel : ExpandableViewModel, ISymbolOverviewLeverageCardViewModel, ICurrentCultureChangedListener
{
    private readonly ICurrentCultureService _currentCultureService;
    private readonly IDynamicLeverageRepository _dynamicLeverageRepository;
    private readonly ISymbolDynamicLeverageTierViewModelsFactory _dynamicLeverageTierViewModelsFactory;
    private readonly ISymbolContext _symbolContext;

    private IDynamicLeverage _dynamicLeverage;
    private bool _isDisposed;

    public SymbolOverviewLeverageCardViewModel(ISymbolContext symbolContext,
        IValueStorageBase<bool> isExpandedStorage,
        ISymbolDynamicLeverageTierViewModelsFactory dynamicLeverageTierViewModelsFactory,
        IDynamicLeverageRepository dynamicLeverageRepository,
        ICurrentCultureService currentCultureService)
        : base(isExpandedStorage)
    {
        _symbolContext = symbolContext;
        _dynamicLeverageTierViewModelsFactory = dynamicLeverageTierViewModelsFactory;
        _dynamicLeverageRepository = dynamicLeverageRepository;
        _currentCultureService = currentCultureService;
        _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);

        GetSymbolDynamicLeverage();

        _symbolContext.ValueChanged += OnSymbolContextChanged;
    }

    private bool _isVisible = true;

    public bool IsVisible
    {
        get => _isVisible;
        private set
        {
            if (_isVisible == value)
                return;

            _isVisible = value;

            RaisePropertyChanged(nameof(IsVisible));
        }
    }

    public void OnCurrentCultureChanged()
    {
        RecreateTiers();
    }

    private IEnumerable<ISymbolDynamicLeverageTierViewModel> _tiers;

    public IEnumerable<ISymbolDynamicLeverageTierViewModel> Tiers
    {
        get => _tiers;
        private set
        {
            // Compares references, so any new sequence instance raises PropertyChanged even when
            // its contents are equal.
            if (_tiers == value)
                return;

            _tiers = value;

            RaisePropertyChanged(nameof(Tiers));
        }
    }

    private void OnSymbolContextChanged()
    {
        GetSymbolDynamicLeverage();
    }

    private void GetSymbolDynamicLeverage()
    {
        _dynamicLeverageRepository.GetLeverageBySymbolModelAsync(_symbolContext.Value).OnSuccess(ProcessDynamicLeverage);
    }

    private void ProcessDynamicLeverage(DynamicLeveragePromiseResult result)
    {
        // Unsupported symbols only hide the card; the earlier leverage object, its Updated
        // subscription and Tiers stay as they were.
        if (!result.IsDynamicLeverageSupported)
        {
            IsVisible = false;

            return;
        }

        // A result can arrive after Dispose because the request is asynchronous; returning here
        // avoids subscribing to an object that nothing would unsubscribe.
        if (_isDisposed)
            return;

        // Detaches from the previous symbol's leverage so its updates stop rebuilding these tiers.
        if (_dynamicLeverage != null)
            _dynamicLeverage.Updated -= OnLeverageUpdated;

        _dynamicLeverage = result.DynamicLeverage;
        
        // Tiers are set before IsVisible turns true, so the card appears with the new tiers
        // already in place.
        RecreateTiers();

        _dynamicLeverage.Updated += OnLeverageUpdated;

        IsVisible = true;
    }
    
    private void OnLeverageUpdated()
    {
        RecreateTiers();
    }

    private void RecreateTiers()
    {
        // Culture changes that arrive before any leverage has loaded are ignored here.
        if (_dynamicLeverage == null)
            return;

        Tiers = _dynamicLeverageTierViewModelsFactory.CreateTierViewModels(_dynamicLeverage.Tiers);
    }

    public override void Dispose()
    {
        _symbolContext.ValueChanged -= OnSymbolContextChanged;
        
        if (_dynamicLeverage != null)
            _dynamicLeverage.Updated -= OnLeverageUpdated;
        
        _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
        
        base.Dispose();

        // ProcessDynamicLeverage checks this flag so that results still pending after disposal are
        // dropped.
        _isDisposed = true;
    }
}
