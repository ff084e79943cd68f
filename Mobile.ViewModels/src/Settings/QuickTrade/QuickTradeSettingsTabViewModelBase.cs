/*
 * Holds the quick trade settings state shared by the tab variants and keeps it in two-way sync
 * with the quick trade service. User edits to the enabled flag or the selected mode go through
 * thread-safe fields. Their change callbacks push the value into the service and start a save.
 * Service events flow back by setting the same properties. The allowed flag and the broker name
 * are calculated fields that are re-read only when their service or repository event fires.
 * Construction must happen on the main thread, and Dispose detaches every handler the constructor
 * attached.
 */
using Core.Binding;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Parameters;
using Mobile.Domain.Persistence;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Validation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public abstract class QuickTradeSettingsTabViewModelBase : ViewModelWithPropagatedValidation, IQuickTradeSettingsTabViewModel
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        /// <summary>
        /// Holds the current broker's name and is re-read only by
        /// OnCurrentBrokerConfigurationChanged.
        /// </summary>
        private readonly ICalculatedField<string> _brokerNameField;
        private readonly ICalculatedField<bool> _isQuickTradeModeAllowed;
        private readonly IMobileThreadSafeField<bool> _isQuickTradeModeEnabledField;
        private readonly IMobileThreadSafeField<IListOptionViewModelWithValue<QuickTradeMode>> _modeField;
        private readonly IPersistenceService _persistenceService;

        /// <summary>
        /// Protected so that derived variants can read and write service values directly.
        /// </summary>
        protected readonly IQuickTradeService QuickTradeService;

        protected QuickTradeSettingsTabViewModelBase(
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IQuickTradeService quickTradeService,
            IFactory<IQuickTradeStopLossViewModel> quickTradeSettingsStopLossViewModelFactory,
            IFactory<IQuickTradeTakeProfitViewModel> quickTradeSettingsTakeProfitViewModelFactory,
            IPersistenceService persistenceService,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IListOptionViewModelsFactory listOptionViewModelsFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(validationAdapterFactory)
        {
            ThreadAssert.IsMain();

            _brokerConfigurationRepository = brokerConfigurationRepository;
            QuickTradeService = quickTradeService;
            _persistenceService = persistenceService;

            StopLossViewModel = quickTradeSettingsStopLossViewModelFactory.Create();
            // Three options in a fixed order, each mapped to one QuickTradeMode value. The picker
            // and the mode lookups below search this sequence.
            ModeOptions = new IListOptionViewModelWithValue<QuickTradeMode>[]
            {
                listOptionViewModelsFactory.Create(() => MobileStrings.SingleTap_Default, QuickTradeMode.SingleTap),
                listOptionViewModelsFactory.Create(() => MobileStrings.SingleTapWithConfirmation, QuickTradeMode.SingleTapWithConfirmation),
                listOptionViewModelsFactory.Create(() => MobileStrings.DoubleTap, QuickTradeMode.DoubleTap),
            };
            TakeProfitViewModel = quickTradeSettingsTakeProfitViewModelFactory.Create();

            _isQuickTradeModeAllowed = CalculatedFields.CreateCalculatedField<bool>(this, nameof(IsQuickTradeModeAllowed), () => QuickTradeService.IsQuickTradeModeAllowed);
            // Seeded from the service so the toggle starts at the stored value. Later changes go
            // through OnQuickTradeModeEnabledChanged.
            _isQuickTradeModeEnabledField = MobileThreadSafeFields.CreateMutable(this, QuickTradeService.IsQuickTradeEnabled, OnQuickTradeModeEnabledChanged);
            // Created without a value. SelectedMode stays null until the next line assigns it, and
            // ModeDescription and AgreementHeader dereference it.
            _modeField = MobileThreadSafeFields.CreateMutable<IListOptionViewModelWithValue<QuickTradeMode>>(this, OnModeChanged);
            // First throws InvalidOperationException if the service reports a mode that matches
            // none of the three options.
            SelectedMode = ModeOptions.First(period => QuickTradeService.Mode == period.Value);
            // The picker gets its title, its options and the current selection as delegates. The
            // chosen option is assigned to SelectedMode, so it takes the same change path as any
            // other edit.
            SelectModeCommand = pickerNavigationCommandFactory.Create(result => SelectedMode = result,
                                                                      () => MobileStrings.Mode,
                                                                      () => ModeOptions,
                                                                      () => SelectedMode);

            _brokerNameField = CalculatedFields.CreateCalculatedField(this, nameof(BrokerName), () => brokerConfigurationRepository.CurrentBrokerConfiguration.Name);

            // Subscribed only after every field exists, so a handler that fires early finds them
            // initialized. Dispose removes all four handlers.
            QuickTradeService.IsQuickTradeModeEnabledChanged += OnIsQuickTradeModeEnabledServiceValueChanged;
            QuickTradeService.IsQuickTradeModeAllowedChanged += OnIsQuickTradeModeAllowedChanged;
            QuickTradeService.ModeChanged += OnQuickTradeModeServiceValueChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnCurrentBrokerConfigurationChanged;
        }

        public bool IsQuickTradeModeAllowed => _isQuickTradeModeAllowed.Value;

        public bool IsQuickTradeModeEnabled
        {
            get => _isQuickTradeModeEnabledField.Get();
            set => _isQuickTradeModeEnabledField.Set(value, nameof(IsQuickTradeModeEnabled));
        }

        public IListOptionViewModelWithValue<QuickTradeMode> SelectedMode
        {
            get => _modeField.Get();
            set => _modeField.Set(value, nameof(SelectedMode));
        }

        public string BrokerName => _brokerNameField.Value;

        public IMobileCommand SelectModeCommand { get; }

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = Array.Empty<IToolbarItemViewModel>();

        public IEnumerable<IListOptionViewModelWithValue<QuickTradeMode>> ModeOptions { get; }

        public IQuickTradeTakeProfitViewModel TakeProfitViewModel { get; }

        public IQuickTradeStopLossViewModel StopLossViewModel { get; }

        /// <summary>
        /// Maps each of the three modes to its own text. Any other value throws
        /// InvalidDataException. OnModeChanged raises the change notification for this property.
        /// </summary>
        public string ModeDescription
        {
            get
            {
                switch (SelectedMode.Value)
                {
                    case QuickTradeMode.SingleTap:
                        return MobileStrings.QuickTradeSettings_SingleTapModeDescription;
                    case QuickTradeMode.SingleTapWithConfirmation:
                        return MobileStrings.QuickTradeSettings_SingleTapWithConfirmationModeDescription;
                    case QuickTradeMode.DoubleTap:
                        return MobileStrings.QuickTradeSettings_DoubleTapModeDescription;
                    default:
                        throw new InvalidDataException("Invalid mode");
                }
            }
        }

        /// <summary>
        /// Follows the same mapping and the same failure rule as ModeDescription.
        /// </summary>
        public string AgreementHeader
        {
            get
            {
                switch (SelectedMode.Value)
                {
                    case QuickTradeMode.SingleTap:
                        return MobileStrings.QuickTradeDisclaimerHeader_SingleTap;
                    case QuickTradeMode.SingleTapWithConfirmation:
                        return MobileStrings.QuickTradeDisclaimerHeader_SingleTapWithConfirmation;
                    case QuickTradeMode.DoubleTap:
                        return MobileStrings.QuickTradeDisclaimerHeader_DoubleTap;
                    default:
                        throw new InvalidDataException("Invalid mode");
                }
            }
        }

        public string AnalyticScreenId => "QuickTradeSettings";

        public string Title => MobileStrings.QuickTrade;

        public string TabInfoMessage => null;

        private void OnCurrentBrokerConfigurationChanged()
        {
            _brokerNameField.Refresh();
        }

        protected virtual void OnIsQuickTradeModeEnabledServiceValueChanged()
        {
            // Goes through the property setter, so bound views see a service-side change the same
            // way as a user edit.
            IsQuickTradeModeEnabled = QuickTradeService.IsQuickTradeEnabled;
        }

        private void OnQuickTradeModeServiceValueChanged()
        {
            // Uses the same lookup as the constructor, so an unknown mode throws here too.
            SelectedMode = ModeOptions.First(period => QuickTradeService.Mode == period.Value);
        }

        private void OnIsQuickTradeModeAllowedChanged()
        {
            _isQuickTradeModeAllowed.Refresh();
        }

        protected virtual void OnQuickTradeModeEnabledChanged()
        {
            // The service is updated before the save starts. SaveAsync is not awaited, so its
            // completion and errors are not observed here.
            QuickTradeService.IsQuickTradeEnabled = IsQuickTradeModeEnabled;
            _persistenceService.SaveAsync();
        }

        private void OnModeChanged()
        {
            // Pushes the new mode to the service and starts a save, as the enabled callback does.
            QuickTradeService.Mode = SelectedMode.Value;
            _persistenceService.SaveAsync();

            // Both texts are derived from SelectedMode, so they have no field of their own to
            // raise the notification.
            RaisePropertyChanged(nameof(AgreementHeader));
            RaisePropertyChanged(nameof(ModeDescription));
        }

        public override void Dispose()
        {
            _isQuickTradeModeEnabledField.Dispose();
            _modeField.Dispose();

            // Detaches exactly the handlers added in the constructor, so the repository and the
            // service stop referencing this instance.
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnCurrentBrokerConfigurationChanged;
            QuickTradeService.IsQuickTradeModeEnabledChanged -= OnIsQuickTradeModeEnabledServiceValueChanged;
            QuickTradeService.IsQuickTradeModeAllowedChanged -= OnIsQuickTradeModeAllowedChanged;
            QuickTradeService.ModeChanged -= OnQuickTradeModeServiceValueChanged;

            SelectModeCommand.Dispose();
            StopLossViewModel.Dispose();
            TakeProfitViewModel.Dispose();
            // Disposes each of the three option view models created in the constructor.
            ModeOptions.DisposeAll();

            base.Dispose();
        }
    }
}
