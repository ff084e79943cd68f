/*
 * Backs the general settings tab, which shows and edits the time zone offset, language, status
 * panel visibility, chart side, app version and spark chart settings. Most editable values live in
 * thread-safe fields. Each field's change callback pushes the new value into a domain service, and
 * service change events write values back into the fields, so the tab and the services follow each
 * other both ways. UserTime is a calculated field that is refreshed on every clock tick and
 * whenever the user time service's readiness changes. The constructor wires these subscriptions,
 * and Dispose removes them and disposes the fields and commands.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.Domain.Persistence;
using Mobile.Domain.Time;
using Mobile.Domain.User;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Settings.ContactForm;
using Mobile.ViewModels.Settings.Language;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Settings
{
    [Export(InstanceKind.New, typeof(IGeneralSettingsTabViewModel))]
    public sealed class GeneralSettingsTabViewModel : ViewModel, IGeneralSettingsTabViewModel, ICurrentCultureChangedListener
    {
        private readonly IActiveStateClockService _activeStateClockService;
        private readonly IApplicationThreeComponentVersionService _applicationVersionService;
        private readonly IBalanceLineShowStatusPanelSettingReceiverService _balanceLineShowStatusPanelSettingReceiverService;
        private readonly IBalanceLineShowStatusPanelSettingReporterService _balanceLineShowStatusPanelSettingReporterService;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IMobileThreadSafeField<ILanguageViewModel> _selectedLanguage;
        private readonly IMobileThreadSafeField<bool> _showChartAtTheLeftSide;
        private readonly IMobileThreadSafeField<bool> _showStatusPanel;
        private readonly Lazy<ITabletPanelsStateService> _tabletPanelsStateService;
        private readonly IPersistenceService _persistenceService;
        private readonly IMobileThreadSafeField<TimeSpan> _timezoneOffset;
        private readonly ICalculatedField<DateTime?> _userTime;
        private readonly IUserTimeOffsetService _userTimeOffsetService;
        private readonly IUserTimeService _userTimeService;
        /// <summary>
        /// This holds the offsets offered for picking, in the provider's order at first. It is
        /// replaced by a new re-sorted array, never changed in place, whenever an offset that is
        /// not in it has to be added.
        /// </summary>
        private TimeSpan[] _timezoneOffsets;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = Array.Empty<IToolbarItemViewModel>();

        public GeneralSettingsTabViewModel(
            IContactFormCommandFactory contactFormCommandFactory,
            IUserTimeService userTimeService,
            ITimeZoneOffsetsProvider timeZoneOffsetsProvider,
            IUserTimeOffsetService userTimeOffsetService,
            IActiveStateClockService activeStateClockService,
            ICurrentCultureService currentCultureService,
            IBalanceLineShowStatusPanelSettingReporterService balanceLineShowStatusPanelSettingReporterService,
            IBalanceLineShowStatusPanelSettingReceiverService balanceLineShowStatusPanelSettingReceiverService,
            IApplicationThreeComponentVersionService applicationVersionService,
            IFactory<ISparkChartSettingsViewModel> sparkChartSettingsViewModelFactory,
            ICulturesRepository culturesRepository,
            Lazy<ITabletPanelsStateService> tabletPanelsStateService,
            IDeviceInfoProvider deviceInfoProvider,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IPersistenceService persistenceService)
        {
            _userTimeService = userTimeService;
            _userTimeOffsetService = userTimeOffsetService;
            _activeStateClockService = activeStateClockService;
            _currentCultureService = currentCultureService;
            _applicationVersionService = applicationVersionService;

            _balanceLineShowStatusPanelSettingReceiverService = balanceLineShowStatusPanelSettingReceiverService;
            _balanceLineShowStatusPanelSettingReporterService = balanceLineShowStatusPanelSettingReporterService;
            // This is subscribed before the initial sync near the end of the constructor, so later
            // reporter changes are mirrored into ShowStatusPanel through the same method.
            _balanceLineShowStatusPanelSettingReporterService.ShowStatusPanelSettingChanged += SetShowStatusPanelFieldValueFromReporterService;
            _tabletPanelsStateService = tabletPanelsStateService;
            _persistenceService = persistenceService;

            _timezoneOffsets = timeZoneOffsetsProvider.GetOffsets().ToArray();
            // The value stays null until the user time service reports ready. UpdateUserTime
            // re-evaluates this lambda through Refresh.
            _userTime = this.CreateCalculatedField(nameof(UserTime), () => _userTimeService.IsReady ? (DateTime?)_userTimeService.UserNow : default);
            TimeSpan userTimeOffset = _userTimeOffsetService.UserTimeOffset;
            // The current offset is added to the list before the field is created, so the initial
            // selection is always one of the offered offsets.
            EnsureTimeOffsetInTheList(userTimeOffset);
            _timezoneOffset = this.CreateMutable(userTimeOffset, OnTimeZoneOffsetChanged);
            _userTimeOffsetService.TimeOffsetChanged += OnServiceTimeOffsetChanged;

            _activeStateClockService.SecondPassed += UpdateUserTime;
            _userTimeService.IsReadyChanged += UpdateUserTime;

            // Every language starts with isSelected false. The selection is tracked only by the
            // _selectedLanguage field.
            Languages = culturesRepository.SupportedCultures.Select(c => new LanguageViewModel(c, isSelected: false)).ToArray();
            // This must run after Languages is assigned. It yields null when the current culture
            // name matches no supported culture.
            _selectedLanguage = this.CreateMutable(GetCurrentLanguageViewModel(), OnSelectedLanguageChanged);

            // The field starts false. The real value is read from the reporter service by
            // SetShowStatusPanelFieldValueFromReporterService at the end of the constructor.
            _showStatusPanel = this.CreateMutable(default(bool), OnShowStatusPanelValueChanged);
            bool showChartAtTheLeftSide = false;
            // The lazy tablet panel service is only evaluated here in tablet mode. Elsewhere the
            // initial value stays false, though setting ShowChartAtTheLeftSide later still
            // evaluates it.
            if (deviceInfoProvider.AppMode == AppMode.Tablet)
            {
                showChartAtTheLeftSide = _tabletPanelsStateService.Value.IsChartAtTheLeftSide;
            }
            _showChartAtTheLeftSide = this.CreateMutable(showChartAtTheLeftSide, OnShowChartAtLeftChanged);

            // The delegates read the title, options and current selection each time the picker
            // runs. The chosen item goes through the SelectedLanguage setter, which drops null.
            SelectLanguageCommand = pickerNavigationCommandFactory.Create<ILanguageViewModel>(
                result => SelectedLanguage = result,
                () => MobileStrings.Language,
                () => Languages,
                () => SelectedLanguage
            );

            SetShowStatusPanelFieldValueFromReporterService();

            SparkChartSettingsViewModel = sparkChartSettingsViewModelFactory.Create();

            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);

            ContactFormCommand = contactFormCommandFactory.Create();
        }

        public DateTime? UserTime => _userTime.Value;

        public ISparkChartSettingsViewModel SparkChartSettingsViewModel { get; }
        public bool ShowChartAtTheLeftSide
        {
            get => _showChartAtTheLeftSide.Get();
            set => _showChartAtTheLeftSide.Set(value, nameof(ShowChartAtTheLeftSide));
        }

        public IMobileCommand SelectLanguageCommand { get; }

        /// <summary>
        /// This keeps the selection in step with culture changes made elsewhere. Because the names
        /// then match, OnSelectedLanguageChanged does not reapply the culture and only re-raises
        /// Title.
        /// </summary>
        public void OnCurrentCultureChanged()
        {
            SelectedLanguage = GetCurrentLanguageViewModel();
        }

        public string AnalyticScreenId => "GeneralSettings";

        public IEnumerable<TimeSpan> TimezoneOffsets => _timezoneOffsets;

        public TimeSpan TimezoneOffset
        {
            get => _timezoneOffset.Get();

            set => _timezoneOffset.Set(value, nameof(TimezoneOffset));
        }

        public IEnumerable<ILanguageViewModel> Languages { get; }

        public ILanguageViewModel SelectedLanguage
        {
            get => _selectedLanguage.Get();

            set
            {
                // A null, for example from GetCurrentLanguageViewModel when the current culture is
                // not supported, leaves the previous selection in place.
                if (value == null)
                {
                    return;
                }

                _selectedLanguage.Set(value, nameof(SelectedLanguage));
            }
        }

        public bool ShowStatusPanel
        {
            get => _showStatusPanel.Get();
            set => _showStatusPanel.Set(value, nameof(ShowStatusPanel));
        }

        public bool EnableSounds { get; set; }

        public string Version => _applicationVersionService.Version;
        public IContactFormCommand ContactFormCommand { get; }
        public string Title => MobileStrings.Settings;
        public string TabInfoMessage => null;

        private ILanguageViewModel GetCurrentLanguageViewModel()
        {
            // The match is an exact CultureName string comparison against the service's current
            // culture name.
            return Languages.FirstOrDefault(l => l.CultureName == _currentCultureService.GetCurrentCultureName());
        }

        /// <summary>
        /// This handles an offset change that starts in the service. The offset is added to the
        /// list first so the picker can show it. Setting TimezoneOffset then runs
        /// OnTimeZoneOffsetChanged, which writes the same value back to the service. Finally the
        /// displayed user time is refreshed.
        /// </summary>
        private void OnServiceTimeOffsetChanged()
        {
            var userTimeOffset = _userTimeOffsetService.UserTimeOffset;
            EnsureTimeOffsetInTheList(userTimeOffset);

            TimezoneOffset = userTimeOffset;

            UpdateUserTime();
        }

        /// <summary>
        /// Example: with offsets [-01:00, 00:00, +02:00] and value +01:00, the result is [-01:00,
        /// 00:00, +01:00, +02:00] and TimezoneOffsets change is raised. If the value is already
        /// present, nothing changes and no event is raised.
        /// </summary>
        private void EnsureTimeOffsetInTheList(TimeSpan value)
        {
            if (_timezoneOffsets.Contains(value))
            {
                return;
            }

            _timezoneOffsets = TimezoneOffsets.Concat(new[] { value }).ToArray();
            Array.Sort(_timezoneOffsets);

            RaisePropertyChanged(nameof(TimezoneOffsets));
        }

        /// <summary>
        /// The receiver service is updated synchronously, before the await. The status panel
        /// memento is saved afterwards.
        /// </summary>
        private async void OnShowStatusPanelValueChanged(bool latestValue)
        {
            _balanceLineShowStatusPanelSettingReceiverService.SetShowStatusPanelSetting(latestValue);
            await _persistenceService.SaveMementoByTypeAsync(typeof(StatusPanelMemento));
        }

        private void SetShowStatusPanelFieldValueFromReporterService()
        {
            ShowStatusPanel = _balanceLineShowStatusPanelSettingReporterService.ShowStatusPanelSetting;
        }

        private void OnShowChartAtLeftChanged(bool latestValue)
        {
            _tabletPanelsStateService.Value.SetShowChartAtTheLeftSide(latestValue);
        }

        private void OnTimeZoneOffsetChanged(TimeSpan latestValue)
        {
            _userTimeOffsetService.UserTimeOffset = latestValue;
        }

        /// <summary>
        /// The culture is applied only when it differs from the current one. Title is re-raised
        /// because it comes from a localized string.
        /// </summary>
        private void OnSelectedLanguageChanged(ILanguageViewModel latestValue)
        {
            if (latestValue == null)
            {
                return;
            }

            if (latestValue.CultureName != _currentCultureService.GetCurrentCultureName())
            {
                _currentCultureService.ApplyCulture(latestValue.CultureName);
            }

            RaisePropertyChanged(nameof(Title));
        }

        private void UpdateUserTime()
        {
            _userTime.Refresh();
        }

        /// <summary>
        /// This detaches every subscription made in the constructor and disposes the four mutable
        /// fields and both commands.
        /// </summary>
        public void Dispose()
        {
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);

            ContactFormCommand.Dispose();

            _timezoneOffset.Dispose();
            _selectedLanguage.Dispose();
            _showStatusPanel.Dispose();
            _showChartAtTheLeftSide.Dispose();

            _userTimeOffsetService.TimeOffsetChanged -= OnServiceTimeOffsetChanged;

            _activeStateClockService.SecondPassed -= UpdateUserTime;
            _balanceLineShowStatusPanelSettingReporterService.ShowStatusPanelSettingChanged -= SetShowStatusPanelFieldValueFromReporterService;

            _userTimeService.IsReadyChanged -= UpdateUserTime;
            SelectLanguageCommand.Dispose();
        }
    }
}
