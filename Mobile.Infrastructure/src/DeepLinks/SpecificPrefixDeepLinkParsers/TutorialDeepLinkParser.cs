/*
 * Handles the tutorial link by restarting the tutorial at the watchlists start step when the user
 * had put it off, then opening the trade app on the watchlists tab.
 */
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
	public class TutorialDeepLinkParser : SpecificPrefixDeepLinkParserBase
	{
		private readonly ITutorialPersistenceService _tutorialPersistenceService;
		/// <summary>
		/// Because this is Lazy, the state machine is resolved only when a tutorial link is
		/// actually parsed.
		/// </summary>
		private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

		public TutorialDeepLinkParser(
			Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
			ITutorialPersistenceService tutorialPersistenceService)
		{
			_tutorialStateMachineLazy = tutorialStateMachineLazy;
			_tutorialPersistenceService = tutorialPersistenceService;
		}
		
		protected override Task<IBackStackConfiguration?> ParseInternal(string uri, NameValueCollection _, IPublicCancellationToken __)
		{
			MoveToTutorialStartStateIfNeeded();

			var parameters = new TradeAppViewModelParameters
			{
				DesiredTabKind = TradeTabs.Watchlists
			};

			return Task.FromResult(BackStackConfigurationFactory.TradeApp.Create(parameters));
		}

		private void MoveToTutorialStartStateIfNeeded()
		{
			ITutorialStateMachine stateMachine = _tutorialStateMachineLazy.Value;
			// Only a not-now state is moved; any other state is left unchanged, and the link then
			// just opens watchlists. ShownFrom is recorded before MoveTo runs.
			if (stateMachine.State is INotNowTutorialState)
			{
				_tutorialPersistenceService.ShownFrom = "deeplink";
				stateMachine.MoveTo(TutorialStep.WatchlistsStart);
			}
		}
	}
}
