/*
 * Keeps the in-app ribbon rule for the current linked account when broker OAuth is enabled. A
 * single async operation runs SendRequest. It is started at construction and again whenever the
 * CId communicator's readiness changes, the current linked account is invalidated, or the server
 * pushes an in-app rules changed event. SendRequest clears the rule when the communicator is not
 * ready, no account is linked, or OAuth is off. Otherwise it requests the ribbon for the account's
 * id and deserializes its JSON into Rule, falling back to null on bad JSON. Dispose detaches every
 * subscription the constructor made.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Account.InAppRules;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.JsonSerialization;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Server.Account
{
    [Export(InstanceKind.SingleInstance, typeof(IOAuthFluidOnBoardingRepository))]
    public sealed class OAuthFluidOnBoardingRepository : ReadyStatusWrapper, IOAuthFluidOnBoardingRepository
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICurrentLinkedAccountProvider _currentLinkedAccountProvider;
        private readonly ISingularAsyncOperation _downloadInAppRibbonOperation;
        private readonly IJsonSerializationService _jsonSerializationService;
        private CIdUserProfileRibbonRule _rule;

        public OAuthFluidOnBoardingRepository(ICIdCommunicator cIdCommunicator, ICurrentLinkedAccountProvider currentLinkedAccountProvider, IJsonSerializationService jsonSerializationService, IBuildConfiguration buildConfiguration, ISingularAsyncOperationFactory singularAsyncOperationFactory)
            : base(cIdCommunicator)
        {
            _buildConfiguration = buildConfiguration;
            _cIdCommunicator = cIdCommunicator;
            _currentLinkedAccountProvider = currentLinkedAccountProvider;
            _jsonSerializationService = jsonSerializationService;
            // Every trigger below starts this one operation rather than calling SendRequest
            // directly.
            _downloadInAppRibbonOperation = singularAsyncOperationFactory.Create(nameof(_downloadInAppRibbonOperation), SendRequest);

            _cIdCommunicator.RegisterCallback<ProtoCIDInAppRulesChangedEvent>(OnProtoCIDInAppRulesChangedEvent);
            _cIdCommunicator.IsReadyChanged += OnIsReadyChanged;
            _currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated += OnCurrentLinkedAccountInvalidated;

            // The first load runs at once, so Rule is filled or cleared without waiting for an
            // event.
            _downloadInAppRibbonOperation.Start();
        }

        public CIdUserProfileRibbonRule Rule
        {
            get => _rule;
            set
            {
                // Assigning a value equal under the type's == raises nothing, so reloading the
                // same rule does not notify Changed listeners.
                if (_rule == value)
                {
                    return;
                }
                _rule = value;
                Changed.Raise();
            }
        }

        public event Action ProtoEventReceived;
        public event Action Changed;

        private void OnCurrentLinkedAccountInvalidated()
        {
            _downloadInAppRibbonOperation.Start();
        }

        private void OnIsReadyChanged()
        {
            _downloadInAppRibbonOperation.Start();
        }

        private void OnProtoCIDInAppRulesChangedEvent(ProtoCIDInAppRulesChangedEvent protoCidInAppRulesChangedEvent,string clientMessageId)
        {
            // ProtoEventReceived fires before the reload starts, so its handlers still see the old
            // Rule.
            ProtoEventReceived.Raise();
            _downloadInAppRibbonOperation.Start();
        }

        private async Task SendRequest(object state, Core.Tools.Cancellation.IPublicCancellationToken token)
        {
            // Any one of these three conditions clears Rule, which raises Changed if a rule had
            // been set.
            if (!_cIdCommunicator.IsReady|| _currentLinkedAccountProvider.CurrentLinkedAccount.Value == null || !_buildConfiguration.IsBrokerOAuthEnabled)
            {
                Rule = null;
                return;
            }
            var pellaroTraderAccountId = _currentLinkedAccountProvider.CurrentLinkedAccount.Value.PellaroTraderAccountId;
            var requestResult = await _cIdCommunicator
                .SendRequestAsTask<ProtoCIDGetInAppRibbonRes>(new ProtoCIDGetInAppRibbonReq
                {
                    PellaroTraderAccountId = pellaroTraderAccountId
                }, token);
            // When the request fails, Rule keeps its last value instead of being cleared.
            if (requestResult.Succeed)
            {
                CIdUserProfileRibbonRule rule;
                try
                {
                    rule = _jsonSerializationService.Deserialize<CIdUserProfileRibbonRule>(requestResult.Response.Ribbon);
                }
                catch (Exception)
                {
                    // Bad JSON logs the raw ribbon text and an error, and Rule then becomes null.
                    var classLogger = LoggerFactory.GetClassLogger("CIdProfileTranslator");
                    rule = null;
                    classLogger.Info("Can not deserialize: " + requestResult.Response.Ribbon);
                    classLogger.Error("Can not deserialize in app rules for broker oauth");
                }
                Rule = rule;
            }
        }

        public override void Dispose()
        {
            // Undoes the constructor's callback, event subscriptions and operation before the base
            // class disposes.
            _downloadInAppRibbonOperation.Dispose();
            _cIdCommunicator.UnregisterCallback<ProtoCIDInAppRulesChangedEvent>(OnProtoCIDInAppRulesChangedEvent);
            _cIdCommunicator.IsReadyChanged -= OnIsReadyChanged;
            _currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated -= OnCurrentLinkedAccountInvalidated;
            base.Dispose();
        }
    }
}
