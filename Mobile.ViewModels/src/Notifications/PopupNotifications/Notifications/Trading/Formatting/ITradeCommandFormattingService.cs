/*
 * Produces the caption and message text that describe a given trade command.
 */
using Mobile.Domain.Trading.Commands;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.Formatting
{
    public interface ITradeCommandFormattingService
    {
        string GetCaption(ITradeCommand tradeCommand);

        string GetMessage(ITradeCommand tradeCommand);
    }
}
