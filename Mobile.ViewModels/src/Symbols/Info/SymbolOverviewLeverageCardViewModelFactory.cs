/*
 * Builds leverage-card view models for a symbol, giving each new instance the three services this
 * singleton received once. The one-argument Create passes a DummyStorage created with true as the
 * expansion storage, while the two-argument overload lets the caller supply its own. Nothing is
 * cached, so every call returns a separate view model.
 */
#nullable enable
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Instrumentation.ValueStorage;

namespace Mobile.ViewModels.Symbols.Info;

/// <summary>
/// Registered as a singleton, so every card it creates shares the same repository, culture service
/// and tier factory instances.
/// </summary>
[Export(InstanceKind.Singleton, typeof(ISymbolOverviewLeverageCardViewModelFactory))]
public class SymbolOverviewLeverageCardViewModelFactory : ISymbolOverviewLeverageCardViewModelFactory
{
    private readonly ICurrentCultureService _currentCultureService;
    private readonly IDynamicLeverageRepository _dynamicLeverageRepository;
    private readonly ISymbolDynamicLeverageTierViewModelsFactory _dynamicLeverageTierViewModelsFactory;

    public SymbolOverviewLeverageCardViewModelFactory(
        ISymbolDynamicLeverageTierViewModelsFactory dynamicLeverageTierViewModelsFactory,
        IDynamicLeverageRepository dynamicLeverageRepository,
        ICurrentCultureService currentCultureService)
    {
        _dynamicLeverageTierViewModelsFactory = dynamicLeverageTierViewModelsFactory;
        _dynamicLeverageRepository = dynamicLeverageRepository;
        _currentCultureService = currentCultureService;
    }

    public ISymbolOverviewLeverageCardViewModel Create(ISymbolContext symbolContext)
    {
        // Delegates to the overload below, so both paths build the view model the same way and
        // differ only in where the expansion state is stored.
        return Create(symbolContext, DummyStorage<bool>.Create(true));
    }

    /// <summary>
    /// Use this overload when the expanded or collapsed state must persist through a storage the
    /// caller owns.
    /// </summary>
    public ISymbolOverviewLeverageCardViewModel Create(
        ISymbolContext symbolContext,
        IValueStorageBase<bool> isExpandedStorage)
    {
        return new SymbolOverviewLeverageCardViewModel(
            symbolContext,
            isExpandedStorage,
            _dynamicLeverageTierViewModelsFactory,
            _dynamicLeverageRepository,
            _currentCultureService);
    }
}
