/*
 * Produces the texts and button state for modifying a position. The message and the sticky
 * button's title and subtitle come from the modify action type, the position, the desired size,
 * the trade side and the symbol.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.Sizes;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Positions.Modification;

namespace Mobile.ViewModels.Orders.Modify.Position
{
    public interface IModifyPositionStateProvider
    {
        string GetModifyMessage(
            ModifyActionType modifyActionType,
            IPosition position,
            Size desiredSize,
            TradeSide direction,
            ISymbol symbol);

        string GetStickyButtonTitle(ModifyActionType modifyActionType,
            IPosition position,
            Size desiredSize,
            TradeSide desiredTradeSide,
            ISymbol symbol);

        string GetStickyButtonSubtitle(ModifyActionType modifyActionType,
            IPosition position,
            Size desiredSize,
            TradeSide desiredTradeSide,
            ISymbol symbol);

        /// <summary>
        /// The button state can be chosen from the desired side alone, or from the side together
        /// with the action type.
        /// </summary>
        StickyButtonState GetStickyButtonState(TradeSide desiredTradeSide);

        StickyButtonState GetStickyButtonState(ModifyActionType modifyActionType, TradeSide desiredTradeSide);
    }
}
