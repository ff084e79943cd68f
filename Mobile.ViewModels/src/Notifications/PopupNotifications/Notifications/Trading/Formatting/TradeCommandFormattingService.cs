/*
 * Turns a trade command into popup text. GetCaption picks a title from the command's interface
 * type, and GetMessage builds the side, size and symbol name. A size goes through the shared size
 * formatter when its symbol is found and falls back to the raw value otherwise. The service keeps
 * no mutable state, so its single exported instance can serve every popup.
 */
using Core.Container.Attributes;
using Mobile.Domain.Repositories;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Delete;
using Mobile.Domain.Trading.Modify;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.Formatting
{
    /// <summary>
    /// The caption names the kind of command; the message names its side, size (when it has them, formatted as the
    /// lists show sizes) and symbol.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ITradeCommandFormattingService))]
    public class TradeCommandFormattingService : ITradeCommandFormattingService
    {
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ILoadedSymbolStorage _loadedSymbolStorage;

        public TradeCommandFormattingService(ISizeFormatter sizeFormatter, ILoadedSymbolStorage loadedSymbolStorage)
        {
            _sizeFormatter = sizeFormatter;
            _loadedSymbolStorage = loadedSymbolStorage;
        }

        public string GetCaption(ITradeCommand tradeCommand)
        {
            // Cases are tested in order, so a command implementing several of these interfaces
            // takes the first match. Anything unmatched, creation commands included, gets the New
            // Order caption.
            switch (tradeCommand)
            {
                case IClosePositionCommand _:
                    return "Close position";
                case IModifyPositionCommand _:
                    return MobileStrings.ModifyPosition;
                case IModifyOrderCommand _:
                    return "Modify order";
                case ICancelOrderCommand _:
                    return "Cancel order";
                default:
                    return MobileStrings.NewOrder;
            }
        }

        public string GetMessage(ITradeCommand tradeCommand)
        {
            switch (tradeCommand)
            {
                case ICreateOrderCommand createOrderCommand:
                    // Any side other than Buy is shown as Sell.
                    var side = createOrderCommand.TradeSide == TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell;
                    // The symbol is looked up by name among the loaded symbols. If it is not
                    // loaded, the size shows unformatted, for example "Buy 1000 EURUSD" instead of
                    // the formatter's text.
                    return $"{side} {FormatSize(createOrderCommand.Size, _loadedSymbolStorage.TryGetLoadedSymbolByName(tradeCommand.SymbolName))} {tradeCommand.SymbolName}";
                case IClosePositionCommand closePositionCommand:
                    // Close messages carry no side; the symbol comes from the position, and a null
                    // position also falls back to the raw size.
                    return $"{FormatSize(closePositionCommand.SubmittedSize, closePositionCommand.Position?.Symbol)} {tradeCommand.SymbolName}";
                default:
                    return tradeCommand.SymbolName;
            }
        }

        private string FormatSize(Size size, ISymbol symbol)
        {
            // A null size yields null, which string interpolation renders as an empty string.
            return size == null || symbol == null ? size?.Value.ToString() : _sizeFormatter.Format(size, symbol);
        }
    }
}
