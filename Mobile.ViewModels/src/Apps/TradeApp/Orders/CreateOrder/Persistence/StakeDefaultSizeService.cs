using Core.Container.Attributes;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    /// <summary>
    /// Sizes kept as a stake. Without a stored stake, and for the tutorial, the symbol's minimal
    /// stake is the default; a stored stake outside the symbol's limits is brought back within them.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IStakeDefaultSizeService))]
    public class StakeDefaultSizeService : IStakeDefaultSizeService
    {
        private readonly INewOrdersStakePersistenceService _persistenceService;

        public StakeDefaultSizeService(INewOrdersStakePersistenceService persistenceService)
        {
            _persistenceService = persistenceService;
        }

        public Size GetDefaultSizeForSymbol(ISymbol symbol, DefaultOrderSizeGroup group)
        {
            var stored = _persistenceService.Get(symbol.Name, group);
            return Size.FromStake(stored.HasValue ? DefaultSizeLimits.Clamp(stored.Value, symbol.StakeConstraints) : symbol.StakeConstraints.Min);
        }

        public Size GetDefaultSizeForTutorial(ISymbol symbol)
        {
            return Size.FromStake(symbol.StakeConstraints.Min);
        }

        public void SetDefaultSizeForSymbol(ISymbol symbol, DefaultOrderSizeGroup group, Size size)
        {
            _persistenceService.Set(symbol.Name, group, size.Stake);
        }
    }
}
