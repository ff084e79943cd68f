/*
 * Logs the user into the demo account reserved for the tutorial when the OK button is pressed,
 * then picks the next step from the outcome. A failed login is logged and ends the tutorial at
 * Finish. A successful one asks the acceptance service, using a cancellable token, whether to go
 * on to the Fees step or straight to PreOpeningPosition. The progress bar is hidden and
 * HandleEvents is false, so the state advances only through MoveToNextStep.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [ExportAttribute(InstanceKind.SingleInstancePerContainer, typeof(ILogIntoYourDemoAccountTutorialState))]
    public class LogIntoYourDemoAccountTutorialState : TutorialStateBase, ILogIntoYourDemoAccountTutorialState
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(LogIntoYourDemoAccountTutorialState));
        private readonly IAccountAcceptanceForTutorialService _accountAcceptanceForTutorialService;
        private readonly IConnectionManager _connectionManager;
        private readonly IDemoAccountForTutorialValueSource _demoAccountForTutorialValueSource;
        /// <summary>
        /// Created per instance; its PublicToken is passed to the acceptance query and it is
        /// cancelled in Dispose.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public LogIntoYourDemoAccountTutorialState(
            IDemoAccountForTutorialValueSource demoAccountForTutorialValueSource,
            IConnectionManager connectionManager,
            IAccountAcceptanceForTutorialService accountAcceptanceForTutorialService,
            ITutorialStateFactory tutorialStateFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory
        )
            : base(TutorialStep.LogIntoYourDemoAccount)
        {
            _demoAccountForTutorialValueSource = demoAccountForTutorialValueSource;
            _connectionManager = connectionManager;
            _accountAcceptanceForTutorialService = accountAcceptanceForTutorialService;
            _tutorialStateFactory = tutorialStateFactory;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
        }

        public override string Id => "2b";
        public override bool HandleEvents => false;
        public override bool HasButton => true;
        public override string ButtonName => MobileStrings.OK;
        public override bool HasProgressBar => false;
        /// <summary>
        /// Absolute increase 0, with the bar itself hidden by HasProgressBar being false.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => 0;
        public override double? PercentProgressBarValueIncrease => default;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_ToProceedWithTheTutorialWeWillLogYouIntoYourDemoAccount);
        }

        public async Task<ITutorialState> MoveToNextStep()
        {
            // NotNull asserts that the demo account value is present; the login call itself
            // receives no cancellation token.
            var demoAccount = _demoAccountForTutorialValueSource.Value.NotNull();
            var loginResult = await _connectionManager.LoginToServerWithExistingAccount(demoAccount);
            if (!loginResult.Succeed)
            {
                // The connection failure detail goes only to the log, and the tutorial then ends
                // at Finish with no retry.
                _logger.Error($"Error during login to demo account {loginResult.ConnectionFailedResult}");
                return _tutorialStateFactory.Create(TutorialStep.Finish);
            }

            var calculateCost = await _accountAcceptanceForTutorialService.Get(_privateCancellationToken.PublicToken);
            // Example: Get returns true, giving a Fees state; false gives PreOpeningPosition and
            // skips Fees.
            return calculateCost ? _tutorialStateFactory.Create(TutorialStep.Fees) : _tutorialStateFactory.Create(TutorialStep.PreOpeningPosition);
        }

        public override void Dispose()
        {
            _privateCancellationToken.Cancel();
            base.Dispose();
        }
    }
}
