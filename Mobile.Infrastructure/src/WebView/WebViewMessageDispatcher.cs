/*
 * Forwards a raw webview post message to the handler chosen by its route. Automate messages go to
 * the algo handler and Invite messages go to the invite handler. Any other route is logged and
 * dropped.
 */
using Mobile.Infrastructure.Automate.PostMessages;

using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.WebView
{
    [Export(typeof(IWebViewMessageDispatcher))]
    public class WebViewMessageDispatcher : IWebViewMessageDispatcher
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(WebViewMessageDispatcher));
        private readonly IAlgoPostMessageHandler _algoPostMessageHandler;
        private readonly IInvitePostMessageHandler _invitePostMessageHandler;

        public WebViewMessageDispatcher(IAlgoPostMessageHandler algoPostMessageHandler,
                                        IInvitePostMessageHandler invitePostMessageHandler)
        {
            _algoPostMessageHandler = algoPostMessageHandler;
            _invitePostMessageHandler = invitePostMessageHandler;
        }

        /// <summary>
        /// The message string is passed through untouched, and the chosen handler does its own
        /// parsing and acting.
        /// </summary>
        public void CallServiceByMessageRoute(WebViewPostMessageRoute route,
                                              string message)
        {
            switch (route)
            {
                case WebViewPostMessageRoute.Automate:
                    _algoPostMessageHandler.ParseAndExecuteAction(message);
                    break;

                case WebViewPostMessageRoute.Invite:
                    _invitePostMessageHandler.ParseAndExecuteAction(message);
                    break;

                // This case covers Unknown and any other enum value. Nothing is thrown and the
                // caller gets no result, so an unroutable message is silently ignored apart from
                // the info log.
                default:
                    _logger.Info($"Unknown webview message type: {route}");
                    break;
            }
        }
    }
}
