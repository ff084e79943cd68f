/*
 * Runs a three-step account activation screen. During initialization it builds the details,
 * questionnaire and final sections in that order and registers each with a sections manager that
 * tracks which section is expanded. The expanded section decides what the single continue button
 * does: an editable section moves on to the next one, and the final section saves the profile and
 * then activates the account. UpdateCommandsState recomputes command availability, button text,
 * button colour and the final-section flag. It runs on expansion changes, profile updates, section
 * state changes and changes to the final section's warning visibility. Warnings from all sections
 * are merged into one message for the view.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.System;
using Core.Tools.Threading;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Extensions;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.Domain.Promises;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Colors;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Details;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Kyc.Sections.Questionnaire;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Analytic.Events;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc
{
    public class ActivateAccountViewModelParameters
    {
        /// <summary>
        /// When true, InitializeAsync shows the photo-upload failure toast and passes this flag on
        /// to the final section factory.
        /// </summary>
        public bool BackUserToDocumentUploading { get; set; }
    }

    [Export(InstanceKind.Transient, typeof(IActivateAccountViewModel), typeof(ActivateAccountViewModel))]
    public sealed class ActivateAccountViewModel
        : PageViewModel<ActivateAccountViewModelParameters>, IActivateAccountViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly IBrokerSpecificColorsConfiguration _brokerSpecificColorsConfiguration;
        private readonly ICalculatedField<Argb> _continueOrActivateCommandColorField;
        private readonly ICalculatedField<string> _continueOrActivateCommandTextField;
        private readonly IFactory<IKycProfileSectionsManager, IDetailsSectionViewModel> _detailsSectionViewModelFactory;
        private readonly IDialogService _dialogService;
        private readonly IKycExplanationTextRepository _explanationTextRepository;
        private readonly IFactory<bool, ICloseScreenService, IKycProfileSectionsManager, IFinalSectionViewModel>
            _finalSectionViewModelFactory;
        /// <summary>
        /// Holds the three sections in creation order: details, questionnaire, final.
        /// CurrentSection, HasWarnings and WarningMessage all read from this list.
        /// </summary>
        private readonly ObservableCollection<IKycProfileSectionViewModel> _internalProfileSectionViewModels;
        private readonly ICalculatedField<bool> _isFinalSectionField;
        /// <summary>
        /// Only forced in InitializeAsync, where the created instance is discarded.
        /// </summary>
        private readonly Lazy<IKycProfilePostponedSaveService> _kycProfilePostponedSaveServiceLazy;
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly IFactory<IKycProfileSectionsManager> _kycProfileSectionsManagerFactory;
        private readonly IKycScreenOpenEventSource _kycScreenOpenEventSource;
        private readonly IKycScreenSubmittedEventSource _kycScreenSubmittedEventSource;
        private readonly IFactory<IKycProfileSectionsManager, IQuestionnaireSectionViewModel>
            _questionnaireSectionViewModelFactory;
        private readonly IShowAccountRejectedConfirmationBehavior _showAccountRejectedConfirmationBehavior;
        private readonly IToastService _toastService;
        private readonly ICloseScreenServiceFactory _closeScreenServiceFactory;

        /// <summary>
        /// Set when activation starts and cleared only on failure. While it is set,
        /// CanActivateAccount is false, so after a successful activation both commands stay
        /// disabled.
        /// </summary>
        private bool _isActivatingAccount;
        /// <summary>
        /// Null until InitializeAsync creates it, which is why Dispose checks it before
        /// unsubscribing.
        /// </summary>
        private IKycProfileSectionsManager _kycProfileSectionsManager;

        public ActivateAccountViewModel(ICloseScreenServiceFactory closeScreenServiceFactory,
            IKycExplanationTextRepository explanationTextRepository,
            IBrokerSpecificColorsConfiguration brokerSpecificColorsConfiguration,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IKycScreenOpenEventSource kycScreenOpenEventSource,
            IKycScreenSubmittedEventSource kycScreenSubmittedEventSource,
            IAnalyticService analyticService,
            IFactory<IShowAccountRejectedConfirmationBehavior> showAccountRejectedNotificationBehaviorFactory,
            IToastService toastService,
            IKycProfileRepository kycProfileRepository,
            IDialogService dialogService,
            Lazy<IKycProfilePostponedSaveService> kycProfilePostponedSaveServiceLazy,
            IFactory<IKycProfileSectionsManager> kycProfileSectionsManagerFactory,
            IFactory<IKycProfileSectionsManager, IDetailsSectionViewModel> detailsSectionViewModelFactory,
            IFactory<IKycProfileSectionsManager, IQuestionnaireSectionViewModel> questionnaireSectionViewModelFactory,
            IFactory<bool, ICloseScreenService, IKycProfileSectionsManager, IFinalSectionViewModel>
                finalSectionViewModelFactory, IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory,validationAdapterFactory)
        {
            _closeScreenServiceFactory = closeScreenServiceFactory;
            _explanationTextRepository = explanationTextRepository;
            _brokerSpecificColorsConfiguration = brokerSpecificColorsConfiguration;
            _kycScreenOpenEventSource = kycScreenOpenEventSource;
            _kycScreenSubmittedEventSource = kycScreenSubmittedEventSource;
            _analyticService = analyticService;
            _toastService = toastService;
            _kycProfileRepository = kycProfileRepository;
            _dialogService = dialogService;
            _kycProfilePostponedSaveServiceLazy = kycProfilePostponedSaveServiceLazy;
            _kycProfileSectionsManagerFactory = kycProfileSectionsManagerFactory;
            _detailsSectionViewModelFactory = detailsSectionViewModelFactory;
            _questionnaireSectionViewModelFactory = questionnaireSectionViewModelFactory;
            _finalSectionViewModelFactory = finalSectionViewModelFactory;

            _internalProfileSectionViewModels = new ObservableCollection<IKycProfileSectionViewModel>();

            // The values of these three calculated fields are refreshed together in
            // UpdateCommandsState, so they follow the current section only after that method runs.
            _continueOrActivateCommandColorField = this.CreateCalculatedField("ContinueOrActivateCommandArgb",
                GetContinueOrActivateCommandColor);

            _isFinalSectionField = this.CreateCalculatedField("IsFinalSection", GetIsFinalSection);

            _continueOrActivateCommandTextField = this.CreateCalculatedField("ContinueOrActivateCommandText",
                GetContinueOrActivateCommandText);

            ActivateAccountCommand = new MobileRelayCommand(ActivateAccount, CanActivateAccount);
            ContinueOrActivateCommand = new MobileRelayCommand(ContinueOrActivate, CanContinueOrActivateCommand);

            // Created eagerly and disposed in Dispose; nothing else in this class calls it.
            _showAccountRejectedConfirmationBehavior = showAccountRejectedNotificationBehaviorFactory.Create();
        }

        /// <summary>
        /// Only NeedToVerify and Pending allow activation. For example, a Submitted or Rejected
        /// profile makes this false and keeps ActivateAccountCommand disabled.
        /// </summary>
        private bool HasProfileValidStatus
        {
            get
            {
                var profileStatus = _kycProfileRepository.KycProfile.Status;

                return profileStatus == Status.NeedToVerify || profileStatus == Status.Pending;
            }
        }

        /// <summary>
        /// Before initialization the section properties are null, and null compared with Completed
        /// is false, so this yields false instead of throwing.
        /// </summary>
        private bool AllSectionsCompleted =>
            DetailsSectionViewModel?.State == SectionState.Completed &&
            QuestionnaireSectionViewModel?.State == SectionState.Completed &&
            FinalSectionViewModel?.State == SectionState.Completed;

        /// <summary>
        /// Relies on at most one section being expanded: SingleOrDefault returns null when none is
        /// expanded and throws when two are.
        /// </summary>
        private IKycProfileSectionViewModel CurrentSection =>
            _internalProfileSectionViewModels.SingleOrDefault(model => model.IsExpanded);

        public bool IsFinalSection => _isFinalSectionField.Value;

        public IMobileCommand ActivateAccountCommand { get; }

        public override string AnalyticScreenId => "ActivateAccountViewModel";

        public IEditableKycSectionViewModel DetailsSectionViewModel { get; private set; }

        public IQuestionnaireSectionViewModel QuestionnaireSectionViewModel { get; private set; }

        public IFinalSectionViewModel FinalSectionViewModel { get; private set; }

        public string TitleText { get; private set; }

        public override string Title => MobileStrings.FluidOnboardingRibbon_ActivateAccount;

        public IMobileCommand ContinueOrActivateCommand { get; }

        public string ContinueOrActivateCommandText => _continueOrActivateCommandTextField.Value;

        public Argb ContinueOrActivateCommandArgb => _continueOrActivateCommandColorField.Value;

        public bool HasWarnings =>
            _internalProfileSectionViewModels.Any(
                vm => vm.State == SectionState.Warning);

        public event Action WarningsChanged;

        /// <summary>
        /// Duplicate messages are collapsed and the joined text is trimmed. For example, messages
        /// null, "A", "A" become null and "A", join to a newline followed by "A", and trim to "A".
        /// </summary>
        public string WarningMessage =>
            string.Join(Environment.NewLine,
                _internalProfileSectionViewModels.Select(vm => vm.WarningMessage).Distinct()).Trim();

        /// <summary>
        /// All five conditions must hold: the final section is expanded, its warning is hidden,
        /// every section is Completed, the profile status allows activation, and no activation is
        /// running.
        /// </summary>
        private bool CanActivateAccount()
        {
            return CurrentSection is IFinalSectionViewModel finalSectionViewModel &&
                finalSectionViewModel.IsWarningMessageInvisible &&
                AllSectionsCompleted && HasProfileValidStatus &&
                !_isActivatingAccount;
        }

        /// <summary>
        /// If no section is expanded, CurrentSection is null, no case matches, and nothing happens.
        /// </summary>
        private void ContinueOrActivate()
        {
            switch (CurrentSection)
            {
                case IEditableKycSectionViewModel editableKycSectionViewModel:
                    editableKycSectionViewModel.ContinueToNextSection();
                    break;

                case IFinalSectionViewModel _:
                    ActivateAccount();
                    break;
            }
        }

        private string GetContinueOrActivateCommandText()
        {
            return CurrentSection is IFinalSectionViewModel
                ? MobileStrings.FluidOnboardingRibbon_ActivateAccount
                : MobileStrings.ActivateAccountViewModel_SaveAndContinue;
        }

        private Argb GetContinueOrActivateCommandColor()
        {
            return CurrentSection is IFinalSectionViewModel
                ? _brokerSpecificColorsConfiguration.PositiveAccent
                : _brokerSpecificColorsConfiguration.TextAccent;
        }

        private bool GetIsFinalSection()
        {
            return CurrentSection is IFinalSectionViewModel;
        }

        /// <summary>
        /// Re-evaluates both commands' CanExecute and refreshes the three calculated fields. Call
        /// it after anything that may change the expanded section, a section state, the profile
        /// status or the activation flag; otherwise the button text, colour and enabled state go
        /// stale.
        /// </summary>
        private void UpdateCommandsState()
        {
            ActivateAccountCommand.RaiseCanExecuteChanged();
            ContinueOrActivateCommand.RaiseCanExecuteChanged();

            _continueOrActivateCommandColorField.Refresh();
            _continueOrActivateCommandTextField.Refresh();
            _isFinalSectionField.Refresh();
        }

        /// <summary>
        /// An editable section may continue when it is Completed or in Warning, so warnings do not
        /// block moving on. The final section uses the full activation check, and a null section
        /// returns false.
        /// </summary>
        private bool CanContinueOrActivateCommand()
        {
            switch (CurrentSection)
            {
                case IEditableKycSectionViewModel currentSection:
                    return currentSection.State == SectionState.Completed ||
                        currentSection.State == SectionState.Warning;

                case IFinalSectionViewModel _:
                    return CanActivateAccount();
            }

            return false;
        }

        /// <summary>
        /// Sets the flag before starting the server work so that a second tap cannot start another
        /// activation.
        /// </summary>
        private void ActivateAccount()
        {
            _isActivatingAccount = true;

            // Activation is chained after the profile save, so the server receives the latest
            // profile data before the activate call.
            var activateAccountTask = _kycProfileRepository.Save()
                .ContinueWith(result => _kycProfileRepository.ActivateAccount(), result => result);

            activateAccountTask.OnSuccess(OnAccountActivationSuccess)
                .OnFailure(OnAccountActivationFailed);

            // Runs right away rather than on completion, which disables both commands while the
            // save and activation are in flight.
            UpdateCommandsState();
        }

        /// <summary>
        /// Connection errors get a fixed connection-lost message. Any other error shows the
        /// server's own description.
        /// </summary>
        private void OnAccountActivationFailed(ServerResult result)
        {
            if (result.Error is ConnectionError)
            {
                _dialogService.ShowMessageBoxAsync(MobileStrings.ProfileManagement_ConnectionLost,
                    MobileStrings.ProfileManagement_YourUpdatesMayNotBeSavedPleaseTryAgainLater,
                    MobileStrings.OK,
                    PublicCancellationToken.None);
            }
            else
            {
                _dialogService.ShowMessageBoxAsync(MobileStrings.Error,
                    result.Error.Description,
                    MobileStrings.OK,
                    PublicCancellationToken.None);
            }

            // Clearing the flag and refreshing the commands re-enables the button so the user can
            // retry.
            _isActivatingAccount = false;
            UpdateCommandsState();
            // The submitted analytics event and the submitted event source fire on failure as well
            // as on success.
            _analyticService.Track(new KycScreenSubmittedAnalyticEvent());
            _kycScreenSubmittedEventSource.Raise();
        }

        private void OnAccountActivationSuccess(ServerResult a)
        {
            _analyticService.Track(new KycScreenSubmittedAnalyticEvent());
            _kycScreenSubmittedEventSource.Raise();
        }

        /// <summary>
        /// The sections are built only after base initialization and the repository's ReadyAsync,
        /// so each section is created against a loaded profile. Each section is added to the local
        /// list, registered with the manager, and attached for validation, in the same order for
        /// all three.
        /// </summary>
        protected override async Task InitializeAsync(ActivateAccountViewModelParameters parameters,
            IPublicCancellationToken cancellationToken)
        {
            //There is not logical dependency of ActivateAccountViewModel on KycProfileRepository
            //but this prevent slow start ActivateAccountViewModel.
            _ = _kycProfilePostponedSaveServiceLazy.Value;

            // Must exist before any section is created, because every section factory receives it.
            _kycProfileSectionsManager = _kycProfileSectionsManagerFactory.Create();

            // Created before the awaits so that it can be passed to the final section factory
            // further down.
            var closeScreenService = _closeScreenServiceFactory.CreateAndInitializeCloseScreenService(this);

            await base.InitializeAsync(parameters, cancellationToken);
            await _kycProfileRepository.ReadyAsync(cancellationToken);
            TitleText = await _explanationTextRepository.GetExplanationStringByCountryAsync(cancellationToken.SystemThreadingToken);

            DetailsSectionViewModel = _detailsSectionViewModelFactory.Create(_kycProfileSectionsManager);
            _internalProfileSectionViewModels.Add(DetailsSectionViewModel);
            _kycProfileSectionsManager.AddSection(DetailsSectionViewModel);
            AddChildrenForValidation(DetailsSectionViewModel);

            QuestionnaireSectionViewModel = _questionnaireSectionViewModelFactory.Create(_kycProfileSectionsManager);
            _internalProfileSectionViewModels.Add(QuestionnaireSectionViewModel);
            _kycProfileSectionsManager.AddSection(QuestionnaireSectionViewModel);
            AddChildrenForValidation(QuestionnaireSectionViewModel);

            if (parameters.BackUserToDocumentUploading)
            {
                _toastService.ShowSingleToast(MobileStrings.CouldNotUploadPhoto);
            }

            FinalSectionViewModel = _finalSectionViewModelFactory.Create(parameters.BackUserToDocumentUploading,
                closeScreenService, _kycProfileSectionsManager);
            _internalProfileSectionViewModels.Add(FinalSectionViewModel);
            _kycProfileSectionsManager.AddSection(FinalSectionViewModel);
            AddChildrenForValidation(FinalSectionViewModel);

            // The first section is expanded before ExpandedSectionChanged is subscribed, so the
            // handler does not run for it. The explicit UpdateCommandsState call below covers that
            // initial state.
            _kycProfileSectionsManager.Expand(SelectSectionToExpand());
            _kycProfileSectionsManager.ExpandedSectionChanged += UpdateCommandsState;
            _kycProfileRepository.KycProfile.Updated += UpdateCommandsState;

            DetailsSectionViewModel.NotNull().StateChanged += OnSectionStateChanged;
            QuestionnaireSectionViewModel.NotNull().StateChanged += OnSectionStateChanged;
            FinalSectionViewModel.NotNull().StateChanged += OnSectionStateChanged;
            // Warning visibility is part of CanActivateAccount, so changes to it must refresh the
            // commands.
            FinalSectionViewModel.NotNull().IsWarningMessageInvisibleChanged += UpdateCommandsState;
            // Property values change during initialization, so all bindings are notified at once
            // before the commands are refreshed.
            RaiseAllPropertiesChanged();
            UpdateCommandsState();
            _analyticService.Track(new KycScreenOpenedAnalyticEvent());
            _kycScreenOpenEventSource.Raise();
        }

        /// <summary>
        /// A state change can add or clear a warning and can change whether continuing or
        /// activating is allowed, so it refreshes both the warnings and the commands.
        /// </summary>
        private void OnSectionStateChanged(IKycProfileSectionViewModel obj)
        {
            InvalidateWarnings();
            UpdateCommandsState();
        }

        /// <summary>
        /// Raises the WarningsChanged event and notifies bindings for both warning properties,
        /// since both are computed on read rather than stored.
        /// </summary>
        private void InvalidateWarnings()
        {
            WarningsChanged.Raise();
            RaisePropertyChanged(nameof(WarningMessage));
            RaisePropertyChanged(nameof(HasWarnings));
        }

        /// <summary>
        /// Picks the first section that is not Completed, in order. For example, if details is
        /// Completed and the questionnaire is in Warning, the questionnaire is expanded, because
        /// Warning is not Completed. If all sections are complete, the final section is chosen.
        /// </summary>
        private IKycProfileSectionViewModel SelectSectionToExpand()
        {
            if (DetailsSectionViewModel.State != SectionState.Completed)
            {
                return DetailsSectionViewModel;
            }

            if (QuestionnaireSectionViewModel.State != SectionState.Completed)
            {
                return QuestionnaireSectionViewModel;
            }

            return FinalSectionViewModel;
        }

        /// <summary>
        /// The commands and the rejected-confirmation behavior are disposed in every case. Handler
        /// removal and section disposal run only after initialization, and the null checks skip any
        /// section that was never created.
        /// </summary>
        public override void Dispose()
        {
            _showAccountRejectedConfirmationBehavior.Dispose();
            ActivateAccountCommand.Dispose();
            ContinueOrActivateCommand.Dispose();

            if (IsInitialized)
            {
                if (_kycProfileSectionsManager != null)
                {
                    _kycProfileSectionsManager.ExpandedSectionChanged -= UpdateCommandsState;
                }

                _kycProfileRepository.KycProfile.Updated -= UpdateCommandsState;

                if (DetailsSectionViewModel != null)
                {
                    DetailsSectionViewModel.StateChanged -= OnSectionStateChanged;
                    DetailsSectionViewModel.Dispose();
                }

                if (QuestionnaireSectionViewModel != null)
                {
                    QuestionnaireSectionViewModel.StateChanged -= OnSectionStateChanged;
                    QuestionnaireSectionViewModel.Dispose();
                }

                if (FinalSectionViewModel != null)
                {
                    FinalSectionViewModel.StateChanged -= OnSectionStateChanged;
                    FinalSectionViewModel.IsWarningMessageInvisibleChanged -= UpdateCommandsState;
                    FinalSectionViewModel.Dispose();
                }
            }

            base.Dispose();
        }
    }
}
