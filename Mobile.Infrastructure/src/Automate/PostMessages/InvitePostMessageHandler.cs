/*
 * Acts on postMessages from the invite page. Only "Invite/OpenAlgo" is handled: its algorithm id
 * is parsed and passed, with the automate app view-model type, to the navigation service's
 * SetBackStack. Other parsed types are logged as dev errors, and messages that cannot be parsed
 * are logged at info level.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Apps.Automate;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Automate.PostMessages
{
	[Export(typeof(IInvitePostMessageHandler))]
	public class InvitePostMessageHandler : IInvitePostMessageHandler
	{
		private readonly INavigationService _navigationService;

		/// <summary>
		/// Uses the same logger name as AlgoPostMessageHandler, so entries from both handlers
		/// appear under one name.
		/// </summary>
		private readonly ILogger _logger = LoggerFactory.GetClassLogger("AlgoPostMessageHandler");
		private readonly IPostMessageParser _postMessageParser;

		public InvitePostMessageHandler(IPostMessageParser postMessageParser, INavigationService navigationService)
		{
			_postMessageParser = postMessageParser;
			_navigationService = navigationService;
		}

		public void ParseAndExecuteAction(string message)
		{
			if (!_postMessageParser.TryParseMessageType(message, out var messageType))
			{
				_logger.Info("Failed to parse invite postMessage: " + message);
				return;
			}

			if (messageType == PostMessageType.InviteOpenAlgo)
				ParseAndExecuteOpenAlgoAction(message);
			else
				_logger.DevError($"Unknown invite postMessage type: {messageType}");
		}

		private void ParseAndExecuteOpenAlgoAction(string message)
		{
			if (!_postMessageParser.TryParseAlgorithmId(message, out var id))
			{
				_logger.Info("Failed to parse invite postMessage: " + message);
				return;
			}

			// The parsed id and AppKind.Automate together form the parameters for
			// AutomateAppViewModel.
			var parameters = new AutomateAppViewModelParameters(id, AppKind.Automate);
			_navigationService.SetBackStack(typeof(AutomateAppViewModel), parameters);
		}
	}
}
