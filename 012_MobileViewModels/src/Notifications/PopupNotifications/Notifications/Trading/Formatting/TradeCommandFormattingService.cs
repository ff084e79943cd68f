using Core.Container.Attributes;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Delete;
using Mobile.Domain.Trading.Modify;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.Formatting
{
    /// <summary>
    /// The caption names the kind of command; the message names its side, size (when it has them) and
    /// symbol.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ITradeCommandFormattingService))]
    public class TradeCommandFormattingService : ITradeCommandFormattingService
    {
        public string GetCaption(ITradeCommand tradeCommand)
        {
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
                    var side = createOrderCommand.TradeSide == TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell;
                    return $"{side} {createOrderCommand.Size?.Value} {tradeCommand.SymbolName}";
                case IClosePositionCommand closePositionCommand:
                    return $"{closePositionCommand.SubmittedSize?.Value} {tradeCommand.SymbolName}";
                default:
                    return tradeCommand.SymbolName;
            }
        }
    }
}
