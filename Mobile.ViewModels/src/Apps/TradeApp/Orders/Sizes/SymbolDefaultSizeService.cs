/*
 * Reads and stores default order sizes per symbol. Each call chooses one of three size services
 * (unit, lot or stake) from the UI size kind of the symbol, then delegates to it. Get and set go
 * through the same choice, so a size is stored and read by the same service as long as the
 * symbol's size kind stays the same. Because the kind is looked up on every call, it is not fixed
 * for a symbol: a later change in account type or asset class settings sends the next call to a
 * different service.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Attributes.Exported;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Sizes
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolDefaultSizeService))]
    public class SymbolDefaultSizeService : ISymbolDefaultSizeService
    {
        private readonly ILotDefaultSizeService _lotDefaultSizeService;
        private readonly IStakeDefaultSizeService _stakeDefaultSizeService;
        private readonly IUISizeKindProvider _uiSizeKindProvider;
        private readonly IUnitDefaultSizeService _unitDefaultSizeService;

        public SymbolDefaultSizeService(IUISizeKindProvider uiSizeKindProvider,
            ILotDefaultSizeService lotDefaultSizeService,
            IUnitDefaultSizeService unitDefaultSizeService,
            IStakeDefaultSizeService stakeDefaultSizeService)
        {
            _uiSizeKindProvider = uiSizeKindProvider;
            _lotDefaultSizeService = lotDefaultSizeService;
            _unitDefaultSizeService = unitDefaultSizeService;
            _stakeDefaultSizeService = stakeDefaultSizeService;
        }

        public Size GetDefaultSize(
            ISymbol symbolModel,
            DefaultOrderSizeGroup group)
        {
            // The group picks which stored default is returned; the tutorial variant ignores
            // groups.
            var sizeService = GetSizeService(symbolModel);

            var size = sizeService.GetDefaultSizeForSymbol(symbolModel, group);

            return size;
        }

        public Size GetDefaultSizeForTutorial(ISymbol symbolModel)
        {
            var sizeService = GetSizeService(symbolModel);

            var size = sizeService.GetDefaultSizeForTutorial(symbolModel);

            return size;
        }

        public void SetDefaultSize(
            ISymbol symbolModel,
            DefaultOrderSizeGroup group,
            Size size)
        {
            var sizeService = GetSizeService(symbolModel);

            // The size is handed to the chosen service as is; converting it between size kinds is
            // up to the caller.
            sizeService.SetDefaultSizeForSymbol(symbolModel, group, size);
        }

        /// <summary>
        /// Mapping: Unit goes to the unit service, Lot to the lot service, and Stake to the stake
        /// service.
        /// </summary>
        private IDefaultSizeService GetSizeService(ISymbol symbolModel)
        {
            var sizeKind = _uiSizeKindProvider.GetSizeKind(symbolModel);

            switch (sizeKind)
            {
                case UISizeKind.Unit:
                    return _unitDefaultSizeService;
                case UISizeKind.Lot:
                    return _lotDefaultSizeService;
                case UISizeKind.Stake:
                    return _stakeDefaultSizeService;
                default:
                    // Any other enum value throws, so a new UISizeKind member needs a case here
                    // before it can be used.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
