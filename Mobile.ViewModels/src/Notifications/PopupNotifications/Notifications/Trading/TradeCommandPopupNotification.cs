/*
 * Builds a popup tied to one trade command. It starts in progress, subscribes to the command's
 * Done and Error events, and on the first of them detaches both handlers and moves to Success or
 * Error before fading out. Caption and description are formatted on each read, so they reflect the
 * command's current values.
 */
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Trading.Commands;
using Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.Formatting;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading
{
    /// <summary>
    /// Shown while a trade command runs; turns into a success or an error, with the server's error
    /// text, when the command ends, and then fades out.
    /// </summary>
    public class TradeCommandPopupNotification : TwoStatePopupNotificationBase, ITradeCommandNotification
    {
        private readonly ITradeCommandFormattingService _tradeCommandFormattingService;
        /// <summary>
        /// Null until an error arrives, and it stays null if the error carries no description; the
        /// formatted message then shows instead.
        /// </summary>
        private string _errorDescription;

        public TradeCommandPopupNotification(IPopupNotificationService popupNotificationService, ITradeCommand command,
            ITradeCommandFormattingService tradeCommandFormattingService)
            : base(popupNotificationService, PopupNotificationState.InProgress)
        {
            Command = command;
            _tradeCommandFormattingService = tradeCommandFormattingService;
            Command.Done += OnDone;
            Command.Error += OnError;
        }

        public ITradeCommand Command { get; }

        public override string Caption => _tradeCommandFormattingService.GetCaption(Command);

        public override string Description => _errorDescription ?? _tradeCommandFormattingService.GetMessage(Command);

        private void OnDone(ITradeCommand command)
        {
            // Detaching first means a later Error after Done, or a second Done, no longer reaches
            // this popup.
            Unsubscribe();
            ChangeStateAndFadeOut(PopupNotificationState.Success);
        }

        private void OnError(ITradeCommand command, OrderErrorEventArgs args)
        {
            Unsubscribe();
            _errorDescription = args?.Error?.Description;
            ChangeStateAndFadeOut(PopupNotificationState.Error);
        }

        private void Unsubscribe()
        {
            Command.Done -= OnDone;
            Command.Error -= OnError;
        }
    }
}
