/*
 * Acts on JSON postMessages from the automate web page. The parser reads the message type, and the
 * handler dispatches to a share, help, open-profile or create-live-account action. Share and
 * open-profile also parse a payload field. A message whose type or payload cannot be parsed is
 * logged at info level and ignored.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Services.App;
using Mobile.Infrastructure.Services;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.Infrastructure.Automate.PostMessages
{
	[Export(typeof(IAlgoPostMessageHandler))]
	public class AlgoPostMessageHandler : IAlgoPostMessageHandler
	{
		private readonly ILogger _logger = LoggerFactory.GetClassLogger("AlgoPostMessageHandler");
		private readonly IPostMessageParser _postMessageParser;
		private readonly IBrowserService _browserService;
		private readonly IOpenLiveAccountPageService _openLiveAccountPageService;
		private readonly IProfileByNicknameUrlProvider _profileByNicknameUrlProvider;
		private readonly IAlgoShareLinkService _shareLinkService;

		public AlgoPostMessageHandler(IPostMessageParser postMessageParser, IAlgoShareLinkService shareLinkService
			, IBrowserService browserService, IProfileByNicknameUrlProvider profileByNicknameUrlProvider, IOpenLiveAccountPageService openLiveAccountPageService)
		{
			_postMessageParser = postMessageParser;
			_shareLinkService = shareLinkService;
			_browserService = browserService;
			_profileByNicknameUrlProvider = profileByNicknameUrlProvider;
			_openLiveAccountPageService = openLiveAccountPageService;
		}

		public void ParseAndExecuteAction(string message)
		{
			if (!_postMessageParser.TryParseMessageType(message, out var messageType))
			{
				_logger.Info("Failed to parse automate postMessage: " + message);
				return;
			}

			switch (messageType)
			{
				case PostMessageType.AlgoShare:
					ParseAndExecuteShareAction(message);
					break;
				case PostMessageType.AlgoHelp:
					ExecuteInviteHelpAction();
					break;
				case PostMessageType.AlgoOpenProfile:
					ParseAndExecuteOpenProfileAction(message);
					break;
				case PostMessageType.AlgoCreateLiveAccount:
					ExecuteCreateLiveAccountAction();
					break;
				// Reached only by types the parser accepts but this handler does not act on, e.g.
				// "Invite/OpenAlgo". Unknown never arrives here, because TryParseMessageType
				// returns false for it.
				default:
					_logger.DevError($"Unknown algo postMessage type: {messageType}");
					break;
			}
		}

		private void ParseAndExecuteShareAction(string message)
		{
			// A failed parse, including a literal id of -1, returns false and nothing is shared.
			if (!_postMessageParser.TryParseAlgorithmId(message, out var id))
			{
				_logger.Info("Failed to parse automate postMessage: " + message);
				return;
			}

			_shareLinkService.Share(id);
		}

		private void ExecuteInviteHelpAction()
		{
			// Opens a fixed help page; nothing from the message is used.
			_browserService.OpenBrowser("https://help.example/invite/invite-link/?hideNavigation=true&hideSearch=true", MobileStrings.HelpCenter);
		}

		private void ParseAndExecuteOpenProfileAction(string message)
		{
			if (!_postMessageParser.TryParseNickname(message, out var nickname))
			{
				_logger.Info("Failed to parse automate postMessage: " + message);
				return;
			}

			// The nickname is non-empty here, because the parser returns false for a missing or
			// empty nickname.
			var url = _profileByNicknameUrlProvider.GetUrl(nickname);
			_browserService.OpenBrowser(url, MobileStrings.Profile);
		}

		private void ExecuteCreateLiveAccountAction()
		{
			// No payload is read; any fields beyond the type are ignored.
			_openLiveAccountPageService.ShowOpenLiveAccountPage();
		}
	}
}
