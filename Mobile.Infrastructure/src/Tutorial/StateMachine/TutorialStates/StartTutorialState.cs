/*
 * Handles the first tutorial step. It shows a welcome text with an animation and a button, hides
 * the progress bar and adds 3 to the absolute progress value. When the user moves on,
 * MoveToNextStep asks the acceptance service whether terms must be accepted first, then picks the
 * next state through the factory. If no acceptance is needed, the choice depends on whether the
 * demo-account value source already holds a value. The private cancellation token created in the
 * constructor is passed to that query and cancelled in Dispose.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerGraph, typeof(IStartTutorialState))]
    public class StartTutorialState : TutorialStateBase, IStartTutorialState
    {
        private readonly IAccountAcceptanceForTutorialService _accountAcceptanceForTutorialService;
        private readonly IDemoAccountForTutorialValueSource _demoAccountForTutorialValueSource;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ITutorialStateFactory _tutorialStateFactory;

        #region Constructors

        public StartTutorialState(IDemoAccountForTutorialValueSource demoAccountForTutorialValueSource,
            IAccountAcceptanceForTutorialService accountAcceptanceForTutorialService, ITutorialStateFactory tutorialStateFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(TutorialStep.StartTutorial)
        {
            _demoAccountForTutorialValueSource = demoAccountForTutorialValueSource;
            _accountAcceptanceForTutorialService = accountAcceptanceForTutorialService;
            _tutorialStateFactory = tutorialStateFactory;
            // A single token is created for each state instance. Its public side goes to the
            // acceptance query, and the private side is cancelled when the state is disposed.
            _privateCancellationToken = privateCancellationTokenFactory.Create();
        }

        #endregion

        #region Properties

        public override string Id => "1";
        public override bool HasButton => true;
        public override string AnimationFileName => "start_tutorial.json";
        /// <summary>
        /// Overrides the base default of true, so this step shows no progress bar even though it
        /// reports an increase below.
        /// </summary>
        public override bool HasProgressBar => false;
        public override int? AbsoluteProgressBarValueIncrease => 3;
        public override double? PercentProgressBarValueIncrease => null;

        #endregion

        #region Methods

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_WelcomeToMiriNexHowAboutSomeBasicsOfMakingYourFirstTrade);
        }

        public async Task<ITutorialState> MoveToNextStep()
        {
            // A true result takes precedence over the demo-account check below.
            var iNeedToAccept = await _accountAcceptanceForTutorialService.Get(_privateCancellationToken.PublicToken);
            if (iNeedToAccept)
            {
                return _tutorialStateFactory.Create(TutorialStep.AcceptTermsAndConditions);
            }

            // A null Value leads to the wait-for-analytics step. Any non-null value goes straight
            // to waiting for the symbol.
            return _tutorialStateFactory.Create(_demoAccountForTutorialValueSource.Value == null
                ? TutorialStep.WaitForAnalyticsToLoadDemoAccountForTutorialCurrenciesShownInTheChart
                : TutorialStep.WaitForSymbolToLoad);
        }

        public override void Dispose()
        {
            // The token is cancelled before base cleanup, so a pending acceptance query receives
            // the cancellation.
            _privateCancellationToken.Cancel();
            base.Dispose();
        }

        #endregion
    }
}
