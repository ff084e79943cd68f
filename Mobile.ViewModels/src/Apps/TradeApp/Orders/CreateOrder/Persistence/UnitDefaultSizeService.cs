using Core.Container.Attributes;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Orders.Create.Persistence;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    /// <summary>
    /// Sizes kept as a volume in units. The volume store keeps the create-order, quick trade panel,
    /// Autochartist and Trading Central groups; for the other groups, without a stored volume and
    /// for the tutorial, the symbol's minimal volume is the default.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IUnitDefaultSizeService))]
    public class UnitDefaultSizeService : IUnitDefaultSizeService
    {
        private readonly INewOrdersPersistenceService _persistenceService;

        public UnitDefaultSizeService(INewOrdersPersistenceService persistenceService)
        {
            _persistenceService = persistenceService;
        }

        public Size GetDefaultSizeForSymbol(ISymbol symbol, DefaultOrderSizeGroup group)
        {
            var volume = IsStored(group) && _persistenceService.TryGetDefaultValueFor(symbol, group, out var stored)
                ? DefaultSizeLimits.Clamp(stored, symbol.VolumeConstraints)
                : symbol.VolumeConstraints.Min;
            return Size.FromVolume(volume, symbol.LotSize);
        }

        public Size GetDefaultSizeForTutorial(ISymbol symbol)
        {
            return Size.FromVolume(symbol.VolumeConstraints.Min, symbol.LotSize);
        }

        public void SetDefaultSizeForSymbol(ISymbol symbol, DefaultOrderSizeGroup group, Size size)
        {
            if (IsStored(group))
                _persistenceService.SetDefaultValue(symbol, group, size.Volume);
        }

        private static bool IsStored(DefaultOrderSizeGroup group)
        {
            return group == DefaultOrderSizeGroup.CreateOrder || group == DefaultOrderSizeGroup.QuickTradePanel
                || group == DefaultOrderSizeGroup.Autochartist || group == DefaultOrderSizeGroup.TradingCentral;
        }
    }
}
