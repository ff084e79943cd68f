/*
 * Tutorial step that offers to open a demo account: its text announces the virtual deposit and
 * currency, and pressing its button creates the account and logs in. GetText first waits for the
 * linked-account parameters provider to be ready. It then reads the default deposit from GUI
 * settings and the currency from the demo-account parameters. MoveToNextStep routes to Greetings
 * on success and to WasUnable on failure. A private cancellation token is created in the
 * constructor, passed to both asynchronous paths, and cancelled in Dispose.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.Connection.CId.Authentication.AutoCreateAccount;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.Transient, typeof(IOpenDemoAccountTutorialState))]
    public class OpenDemoAccountTutorialState : TutorialStateBase, IOpenDemoAccountTutorialState
    {
        static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(OpenDemoAccountTutorialState));
        readonly IAutoCreateDemoAccountService _autoCreateDemoAccountService;
        readonly ICreateDefaultLinkedAccountParamsProvider _defaultLinkedAccountParamsProvider;
        readonly ICIdGuiSettingsStorage _guiSettingsStorage;
        readonly IPrivateCancellationToken _privateCancellationToken;
        readonly ITutorialStateFactory _tutorialStateFactory;

        public OpenDemoAccountTutorialState(IAutoCreateDemoAccountService autoCreateDemoAccountService,
            ITutorialStateFactory tutorialStateFactory, ICIdGuiSettingsStorage guiSettingsStorage,
            ICreateDefaultLinkedAccountParamsProvider defaultLinkedAccountParamsProvider,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(TutorialStep.OpenDemoAccount)
        {
            _autoCreateDemoAccountService = autoCreateDemoAccountService;
            _tutorialStateFactory = tutorialStateFactory;
            _guiSettingsStorage = guiSettingsStorage;
            _defaultLinkedAccountParamsProvider = defaultLinkedAccountParamsProvider;
            // Each instance owns its own token, and only its PublicToken is handed to the calls
            // below.
            _privateCancellationToken = privateCancellationTokenFactory.Create();
        }

        public override string Id => "2a";

        public override bool HandleEvents => false;

        public override bool HasButton => true;

        public override string ButtonName => MobileStrings.OpenDemoAccount;

        public override bool HasProgressBar => false;

        public override int? AbsoluteProgressBarValueIncrease => 0;

        public override double? PercentProgressBarValueIncrease => null;

        public override async Task<string?> GetText()
        {
            // Readiness must be awaited before CreateForAccountType is used below, and the wait is
            // tied to this state's token.
            await _defaultLinkedAccountParamsProvider.ReadyAsync(_privateCancellationToken.PublicToken)
                .HandleCancellation();

            // If the state was disposed during the wait, GetText returns null instead of building
            // text for a step that is gone.
            if (_privateCancellationToken.PublicToken.IsCanceled)
            {
                return null;
            }

            var demoDeposit = _guiSettingsStorage
                .GetSection<Core.GuiSettings.Model.AccountCreation.CreateDemoAccountSettingsSection>()
                .DefaultDeposit;

            var createDefaultLinkedAccountParams = _defaultLinkedAccountParamsProvider
                .CreateForAccountType(Domain.Account.EnvironmentType.Demo);

            // Placeholder 0 takes the deposit and placeholder 1 the currency. For example, a
            // deposit of 10000 with currency USD fills both values into the localized sentence.
            return string.Format(
                MobileStrings.Tutorial_ForThePurposeOfThisTutorialWeWillNowOpenDemoAccountForYouWithVirtualAmountOf__0__1__,
                demoDeposit, createDefaultLinkedAccountParams.Currency);
        }

        public async Task<ITutorialState?> MoveToNextStep()
        {
            // Account creation and login run as one call under the same token.
            var accountCreateResult = await _autoCreateDemoAccountService.CreateAndLogIn(_privateCancellationToken
                .PublicToken);

            if (accountCreateResult.Succeed)
            {
                return _tutorialStateFactory.Create(TutorialStep.Greetings);
            }

            // On failure, the connection failure result is logged before the step falls through to
            // WasUnable.
            _logger.Error($"Error during creating demo account or login {accountCreateResult.ConnectionFailedResult}");

            return _tutorialStateFactory.Create(TutorialStep.WasUnable);
        }

        public override void Dispose()
        {
            // Cancel first, so a GetText call still waiting on readiness returns null when it
            // resumes.
            _privateCancellationToken.Cancel();
            base.Dispose();
        }
    }
}
