/*
 * Shows a request prompt for partner status and remembers, per account login, that a request has
 * been sent. The constructor builds three calculated fields: visibility, whether a request is
 * pending, and the description text. It also builds a request command whose can-execute check
 * reads the pending flag and the account info. Each trading account info update refreshes all
 * three fields and re-raises the command's can-execute state. A successful request records the
 * login in the memento, refreshes the pending flag and description, and shows a confirmation
 * popup, while a failure shows a generic error popup.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Partner;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Promises;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    [Export(InstanceKind.Transient, typeof(IBecomePartnerViewModel))]
    public class BecomePartnerViewModel : ViewModel, IBecomePartnerViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly ICalculatedField<string> _descriptionField;
        /// <summary>
        /// Maps each login to whether a request was sent. It is read in GetIsIBRequestSent and
        /// written in SetBecomeIntroductionBrokerRequested.
        /// </summary>
        private readonly IntroductionBrokerRequestMemento _introductionBrokerRequestMemento;
        private readonly ICalculatedField<bool> _isIBRequestSentField;
        private readonly ICalculatedField<bool> _isVisibleField;
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;
        private readonly IRequestPartnerStatusService _requestPartnerStatusService;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public BecomePartnerViewModel(ITradingAccountInfoRepository tradingAccountInfoRepository,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IRequestPartnerStatusService requestPartnerStatusService,
            ISingleStatePopupNotificationFactory popupNotificationFactory,
            IntroductionBrokerRequestMemento introductionBrokerRequestMemento,
            IAnalyticService analyticService)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _requestPartnerStatusService = requestPartnerStatusService;
            _popupNotificationFactory = popupNotificationFactory;
            _introductionBrokerRequestMemento = introductionBrokerRequestMemento;
            _analyticService = analyticService;
            // This subscription is removed in Dispose. Without that, the repository would keep
            // calling into a disposed view model.
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += OnTradingAccountInfoUpdated;
            _isIBRequestSentField = CalculatedFields.CreateCalculatedField(this, nameof(IsIBRequestSent), GetIsIBRequestSent);
            _isVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), () => !_tradingAccountInfoRepository.TradingAccountInfo.IsPartner);
            _descriptionField = CalculatedFields.CreateCalculatedField(this, nameof(Description), GetDescription);
            // CanRequestExecute is not re-evaluated on its own. Its state is re-raised only
            // through RefreshIBAndDescriptionFields.
            RequestCommand = mobileRelayCommandFactory.Create(SendRequest, CanRequestExecute);
        }

        public bool IsVisible => _isVisibleField.Value;
        public string Description => _descriptionField.Value;
        public bool IsIBRequestSent => _isIBRequestSentField.Value;
        public IMobileCommand RequestCommand { get; }

        /// <summary>
        /// A login with no entry counts as not requested. Because the lookup uses the current
        /// Login, each account keeps its own pending state.
        /// </summary>
        private bool GetIsIBRequestSent()
        {
            if (!_introductionBrokerRequestMemento.BecomeIntroductionBrokerRequested.TryGetValue(
                _tradingAccountInfoRepository.TradingAccountInfo.Login, out var result))
            {
                return false;
            }

            return result;
        }

        private void OnTradingAccountInfoUpdated()
        {
            // This handler touches bound fields and the command, so it must run on the main
            // thread.
            ThreadAssert.IsMain();
            // Only an account update can change IsPartner, so visibility is refreshed here and not
            // in the shared refresh used after a successful request.
            _isVisibleField.Refresh();
            RefreshIBAndDescriptionFields();
        }

        /// <summary>
        /// The pending flag is refreshed first because both GetDescription and CanRequestExecute
        /// read IsIBRequestSent. Refreshing it later would leave the description and command state
        /// based on the stale flag.
        /// </summary>
        private void RefreshIBAndDescriptionFields()
        {
            _isIBRequestSentField.Refresh();
            _descriptionField.Refresh();
            RequestCommand.RaiseCanExecuteChanged();
        }

        private void SendRequest()
        {
            ThreadAssert.IsMain();
            // The request is not awaited; only its callbacks are attached. The analytics event
            // below is tracked as soon as the request starts, whatever its outcome.
            _requestPartnerStatusService.Request()
                .OnSuccess(_ =>
                {
                    SetBecomeIntroductionBrokerRequested();
                    ShowRequestSentConfirmationMessage();
                })
                .OnFailure(ShowErrorMessage);
            _analyticService.Track(new PartnerRequestSentEvent());
        }

        /// <summary>
        /// The ServerResult is ignored, so every failure shows the same service-unavailable
        /// message.
        /// </summary>
        private void ShowErrorMessage(ServerResult result)
        {
            _popupNotificationFactory.CreateError(MobileStrings.Error,
                MobileStrings.ServiceIsNotAvailableAtThisMomentPleaseTryAgainLater).Show();
        }

        private void SetBecomeIntroductionBrokerRequested()
        {
            // Writes true for the current login, overwriting any earlier value. The refresh that
            // follows makes the description switch to pending and disables the command.
            _introductionBrokerRequestMemento.BecomeIntroductionBrokerRequested[
                _tradingAccountInfoRepository.TradingAccountInfo.Login] = true;
            RefreshIBAndDescriptionFields();
        }

        private void ShowRequestSentConfirmationMessage()
        {
            _popupNotificationFactory.CreateSuccess(
                    MobileStrings.BecomeIntroductionBrokerViewModel_IntroductionBrokerRequestTitle,
                    MobileStrings.BecomeIntroductionBrokerViewModel_RequestToBrokerIsSentPleaseWaitForConfirmation)
                .Show();
        }

        /// <summary>
        /// For example, a Real account that is not a partner and has no pending request gives true.
        /// A Demo account, a partner, or a pending request gives false.
        /// </summary>
        private bool CanRequestExecute()
        {
            return _tradingAccountInfoRepository.TradingAccountInfo.Type == EnvironmentType.Real &&
                   !IsIBRequestSent && !_tradingAccountInfoRepository.TradingAccountInfo.IsPartner;
        }

        /// <summary>
        /// A pending request takes precedence over account type. On Demo with no pending request,
        /// the result is the request text, a space, and the live-accounts-only note. Any type other
        /// than Demo or Real throws.
        /// </summary>
        private string GetDescription()
        {
            if (IsIBRequestSent)
            {
                return MobileStrings.BecomeIntroductionBrokerViewModel_YourRequestIsPendingApproval;
            }

            switch (_tradingAccountInfoRepository.TradingAccountInfo.Type)
            {
                case EnvironmentType.Demo:
                    return $"{MobileStrings.BecomeIntroductionBrokerViewModel_RequestIntroductionBrokerStatus} {MobileStrings.BecomeIntroductionBrokerViewModel_WorksOnlyForLiveAccounts}";
                case EnvironmentType.Real:
                    return MobileStrings.BecomeIntroductionBrokerViewModel_RequestIntroductionBrokerStatus;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Mirrors the constructor: it detaches the account update handler and disposes the
        /// command.
        /// </summary>
        public void Dispose()
        {
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
            RequestCommand.Dispose();
        }
    }
}
