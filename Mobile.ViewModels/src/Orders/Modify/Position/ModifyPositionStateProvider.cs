/*
 * Builds the texts and button states for modifying an open position from the chosen action type,
 * the position, the desired size and side, and the symbol. GetModifyMessage describes the change
 * in words, the sticky button title shows a side and an amount, and the subtitle shows the from-to
 * change, a fixed text or the close price. Sizes go through the size formatter and sides through
 * the localization service, except in the Reverse message, which passes the raw side.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Extensions;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Positions.Modification;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Orders.Modify.Position
{
    [Export(InstanceKind.Singleton, typeof (IModifyPositionStateProvider))]
    public sealed class ModifyPositionStateProvider : IModifyPositionStateProvider
    {
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ITradeSideLocalizationService _tradeSideLocalizationService;

        public ModifyPositionStateProvider(ISizeFormatter sizeFormatter, ITradeSideLocalizationService tradeSideLocalizationService)
        {
            _sizeFormatter = sizeFormatter;
            _tradeSideLocalizationService = tradeSideLocalizationService;
        }

        public string GetModifyMessage(ModifyActionType modifyActionType, IPosition position, Size desiredSize, TradeSide tradeSide, ISymbol symbol)
        {
            // Current minus desired is positive when reducing and negative when adding; for
            // example, size 5 and desired 8 give -3, which the Add case turns into 3 with Abs.
            var sizeDifference = (position.Size - desiredSize);

            switch (modifyActionType)
            {
                case ModifyActionType.LeaveIntact:
                    return MobileStrings.ModifyPositionsViewModel_LeaveSizeIntact;
                case ModifyActionType.Close:
                    // Close shows the difference, which equals the full size only when the desired
                    // size is zero.
                    return string.Format(MobileStrings.CloseLabel_0, FormatSize(sizeDifference, symbol));
                case ModifyActionType.PartialClose:
                    return string.Format(MobileStrings.ModifyPositionsViewModel_CloseLabelClose_0_of_1, FormatSize(sizeDifference, symbol), FormatSize(position.Size, symbol));
                case ModifyActionType.Add:
                    return string.Format(MobileStrings.ModifyPositionsViewModel_Add_0_to_Position, FormatSize(sizeDifference.Abs(), symbol));
                case ModifyActionType.Reverse:
                    // tradeSide is passed as the enum value, not through the localization service,
                    // so string.Format uses its ToString text.
                    return string.Format(MobileStrings.ModifyPositionsViewModel_Change_Direction_to_0_1, tradeSide, FormatSize(desiredSize, symbol));
                default:
                    throw new ArgumentOutOfRangeException("modifyActionType");
            }
        }

        public string GetStickyButtonTitle(ModifyActionType modifyActionType, IPosition position, Size desiredSize, TradeSide desiredTradeSide, ISymbol symbol)
        {
            // Reverse adds the current and desired sizes, Add subtracts current from desired, and
            // PartialClose shows the inverted side with current minus desired. Example: position 5
            // reversed with desired Sell 3 gives the upper-case Sell text and 8; position 5
            // partially closed to 2 with desired Buy gives the Sell text and 3. An unlisted value
            // throws SwitchExpressionException, as the switch has no discard arm.
            return modifyActionType switch
            {
                ModifyActionType.Reverse => FormatAsTradeSideAndAmount(_tradeSideLocalizationService.ToLocalizedStringUpper(desiredTradeSide), desiredSize + position.Size, symbol),
                ModifyActionType.Add => FormatAsTradeSideAndAmount(_tradeSideLocalizationService.ToLocalizedStringUpper(desiredTradeSide), desiredSize - position.Size, symbol),
                ModifyActionType.PartialClose => FormatAsTradeSideAndAmount(_tradeSideLocalizationService.ToLocalizedStringUpper(desiredTradeSide.Invert()), position.Size - desiredSize, symbol),
                ModifyActionType.LeaveIntact => MobileStrings.ModifyPosition,
                ModifyActionType.Close => MobileStrings.Close
            };
        }

        public string GetStickyButtonSubtitle(ModifyActionType modifyActionType, IPosition position, Size desiredSize, TradeSide desiredTradeSide, ISymbol symbol)
        {
            // Reverse, Add and PartialClose share the from-to text; LeaveIntact shows a fixed
            // string, and Close shows the estimated close price as a quote with "-" passed as the
            // default text. Unlisted values throw SwitchExpressionException.
            return modifyActionType switch
            {
                ModifyActionType.Reverse => FormatWithBothTradeSidesAndSizes(position, desiredSize, desiredTradeSide, symbol),
                ModifyActionType.Add => FormatWithBothTradeSidesAndSizes(position, desiredSize, desiredTradeSide, symbol),
                ModifyActionType.PartialClose => FormatWithBothTradeSidesAndSizes(position, desiredSize, desiredTradeSide, symbol),
                ModifyActionType.LeaveIntact => MobileStrings.NoAmendments,
                ModifyActionType.Close => position.EstimatedClosePrice.ToQuote(symbol).GetFormattedPriceOrDefault("-")
            };
        }

        public StickyButtonState GetStickyButtonState(TradeSide direction)
        {
            // Any direction other than Buy gives EnabledSell.
            return direction == TradeSide.Buy ? StickyButtonState.EnabledBuy : StickyButtonState.EnabledSell;
        }

        public StickyButtonState GetStickyButtonState(ModifyActionType modifyActionType, TradeSide direction)
        {
            // PartialClose flips the state to match the inverted side its title shows, so Buy
            // gives EnabledSell and anything else EnabledBuy; other action types use the direction
            // unchanged.
            return modifyActionType == ModifyActionType.PartialClose
                    ? direction == TradeSide.Buy ? StickyButtonState.EnabledSell : StickyButtonState.EnabledBuy
                    : GetStickyButtonState(direction);
        }

        private string FormatAsTradeSideAndAmount(string tradeSideText, Size size, ISymbol symbol)
        {
            return tradeSideText + " " + _sizeFormatter.Format(size, symbol);
        }

        private string FormatWithBothTradeSidesAndSizes(IPosition position, Size desiredSize, TradeSide desiredTradeSide, ISymbol symbol)
        {
            // Placeholders in order are current side, current size, desired side and desired size,
            // with sides as upper-case localized text.
            return string.Format(MobileStrings.ToModifyPositionFrom_0_1_to_2_3, _tradeSideLocalizationService.ToLocalizedStringUpper(position.TradeSide), _sizeFormatter.Format(position.Size, symbol), _tradeSideLocalizationService.ToLocalizedStringUpper(desiredTradeSide), _sizeFormatter.Format(desiredSize, symbol));
        }

        private string FormatSize(Size size, ISymbol symbol)
        {
            return _sizeFormatter.Format(size, symbol);
        }
    }
}
