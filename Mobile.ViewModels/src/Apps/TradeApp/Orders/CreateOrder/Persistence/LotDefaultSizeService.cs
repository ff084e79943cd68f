using Core.Container.Attributes;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    /// <summary>
    /// Sizes kept in lots. Without a stored size, and for the tutorial, the symbol's minimal lot
    /// size is the default; a stored size outside the symbol's limits is brought back within them.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ILotDefaultSizeService))]
    public class LotDefaultSizeService : ILotDefaultSizeService
    {
        private readonly INewOrdersLotPersistenceService _persistenceService;

        public LotDefaultSizeService(INewOrdersLotPersistenceService persistenceService)
        {
            _persistenceService = persistenceService;
        }

        public Size GetDefaultSizeForSymbol(ISymbol symbol, DefaultOrderSizeGroup group)
        {
            var stored = _persistenceService.Get(symbol.Name, group);
            var lots = stored.HasValue ? DefaultSizeLimits.Clamp(stored.Value, symbol.LotsConstraints) : symbol.LotsConstraints.Min;
            return Size.FromQuantity(lots, symbol.LotSize);
        }

        public Size GetDefaultSizeForTutorial(ISymbol symbol)
        {
            return Size.FromQuantity(symbol.LotsConstraints.Min, symbol.LotSize);
        }

        public void SetDefaultSizeForSymbol(ISymbol symbol, DefaultOrderSizeGroup group, Size size)
        {
            _persistenceService.Set(symbol.Name, group, size.Quantity);
        }
    }
}
