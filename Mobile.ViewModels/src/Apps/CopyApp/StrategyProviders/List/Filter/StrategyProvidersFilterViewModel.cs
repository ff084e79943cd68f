/*
 * A view model for a filter screen over strategy providers. The constructor seeds six enum
 * selections and three fee sliders from the settings storage's current settings, then subscribes
 * to the storage's SettingsChanged event so that later outside changes are copied back into the
 * screen. Each Choose command opens a single-choice dialog and writes the picked value into the
 * matching selection. Apply builds a new ImmutableStrategyProvidersFilterSettings from the screen
 * state, hands it to the storage, and tracks an analytics event. Both the apply command and the
 * Android back press apply and then close the screen. Dispose unsubscribes first and then releases
 * the fields, sliders and commands.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Controls.Slider;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter
{
    [Export(InstanceKind.Transient, "Copy", new[] {typeof(StrategyProvidersFilterViewModel)})]
    public class StrategyProvidersFilterViewModel
        : ViewModel, IStrategyProvidersFilterViewModel, IDroidSpecificCustomBackPressedHandlerViewModel
    {
        [NotNull] private readonly IAnalyticService _analyticService;
        [NotNull] private readonly IDialogService _dialogService;
        [NotNull] private readonly INavigationService _navigationService;

        // The six thread-safe fields hold the current selections behind the Selected* properties.
        // Each is created in the constructor through this.CreateMutable and disposed in Dispose.
        // Note that _selectedStrategyTimeOfWorkField backs SelectedStrategyRoiPeriod.
        [NotNull] private readonly IMobileThreadSafeField<StrategyProviderAccountType>
            _selectedAccountTypeField;

        [NotNull] private readonly IMobileThreadSafeField<StrategyAge> _selectedStrategyAgeField;

        [NotNull] private readonly IMobileThreadSafeField<StrategyFollowersAmount>
            _selectedStrategyFollowersAmountField;

        [NotNull] private readonly IMobileThreadSafeField<StrategyFundsInManagement>
            _selectedStrategyFundsInManagementField;

        [NotNull] private readonly IMobileThreadSafeField<StrategyRoi> _selectedStrategyRoiField;

        [NotNull] private readonly IMobileThreadSafeField<StrategyRoiPeriod>
            _selectedStrategyTimeOfWorkField;

        [NotNull] private readonly IStrategyProvidersFilterSettingsStorage _strategyProvidersFilterSettingsStorage;

        // Only HandleBackPressed sets this flag, and only HandleBackPressed checks it. A repeated
        // back press after the first one returns at once instead of applying and closing again.
        // ApplyFilterCommand neither reads nor sets it.
        private bool _isApplied;

        // The option arrays hold every value of each enum and are filled once per instance. They
        // are the item lists passed to the single-choice dialogs.
        public StrategyProviderAccountType[] AccountTypes { get; } = EnumExtensions.GetValues<StrategyProviderAccountType>();

        public StrategyAge[] StrategyAges { get; } = EnumExtensions.GetValues<StrategyAge>();

        public StrategyRoi[] StrategyRois { get; } = EnumExtensions.GetValues<StrategyRoi>();

        public StrategyRoiPeriod[] StrategyRoiPeriods { get; } = EnumExtensions.GetValues<StrategyRoiPeriod>();

        public StrategyFollowersAmount[] StrategyFollowersAmounts { get; } = EnumExtensions.GetValues<StrategyFollowersAmount>();

        public StrategyFundsInManagement[] StrategyFundsInManagements { get; } = EnumExtensions.GetValues<StrategyFundsInManagement>();

        public StrategyProvidersFilterViewModel(
            [NotNull] IStrategyProvidersFilterSettingsStorage strategyProvidersFilterSettingsStorage,
            [NotNull] IMobileRelayCommandFactory mobileRelayCommandFactory,
            [NotNull] ISliderViewModelFactory sliderViewModelFactory,
            [NotNull] INavigationService navigationService,
            [NotNull] IAnalyticService analyticService,
            [NotNull] IDialogService dialogService,
            [NotNull] IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory)
        {
            _strategyProvidersFilterSettingsStorage = strategyProvidersFilterSettingsStorage;
            _navigationService = navigationService;
            _analyticService = analyticService;
            _dialogService = dialogService;

            // The settings are read once here to seed the screen. After this point,
            // OnFilterSettingsChanged re-reads CurrentSettings whenever the storage raises
            // SettingsChanged.
            IStrategyProvidersFilterSettings filterSettings = _strategyProvidersFilterSettingsStorage.CurrentSettings;
            _selectedAccountTypeField = this.CreateMutable(filterSettings.AccountType);
            _selectedStrategyAgeField = this.CreateMutable(filterSettings.Age);
            _selectedStrategyRoiField = this.CreateMutable(filterSettings.Roi);
            _selectedStrategyTimeOfWorkField = this.CreateMutable(filterSettings.RoiPeriod);
            _selectedStrategyFollowersAmountField = this.CreateMutable(filterSettings.FollowersAmount);
            _selectedStrategyFundsInManagementField = this.CreateMutable(filterSettings.FundsInManagement);

            // Each slider starts at its stored value within a fixed range: 0 to 10 for commission
            // rate and management fee, and 0 to 30 for performance fee. ResetFilters calls Reset
            // on all three sliders.
            CommissionRateSliderViewModel = sliderViewModelFactory.Create(filterSettings.CommissionRate, 0, 10);
            ManagementFeeSliderViewModel = sliderViewModelFactory.Create(filterSettings.ManagementFee, 0, 10);
            PerformanceFeeSliderViewModel = sliderViewModelFactory.Create(filterSettings.PerformanceFee, 0, 30);


            // The dialog pickers are wrapped in async commands because each awaits a dialog. Apply
            // and reset are plain synchronous commands.
            ChooseAccountDialogCommand = asyncMobileRelayCommandFactory.Create(ChooseAccount);
            ChooseStrategyAgeCommand = asyncMobileRelayCommandFactory.Create(ChooseStrategyAge);
            ChooseRoiPercentCommand = asyncMobileRelayCommandFactory.Create(ChooseRoiPercent);
            ChooseRoiPeriodCommand = asyncMobileRelayCommandFactory.Create(ChooseRoiPeriod);
            ChooseFollowersCountCommand = asyncMobileRelayCommandFactory.Create(ChooseFollowersCount);
            ChooseStrategyFundsInManagementCommand = asyncMobileRelayCommandFactory.Create(StrategyFundsInManagement);
            ApplyFilterCommand = mobileRelayCommandFactory.Create(ApplyFilter);
            ResetFiltersCommand = mobileRelayCommandFactory.Create(ResetFilters);
            // The subscription comes last, after every field and slider it writes to has been
            // assigned. Otherwise an early SettingsChanged event would reach null members. Dispose
            // removes the handler.
            _strategyProvidersFilterSettingsStorage.SettingsChanged += OnFilterSettingsChanged;
        }

        // Leaving the screen with back counts as confirming the filter. The current selections are
        // applied before the screen closes, the same as ApplyFilter.
        public void HandleBackPressed()
        {
            if (_isApplied)
            {
                return;
            }
            // The flag is set before Apply runs. That way, even if Apply throws, a later back
            // press will not attempt to apply and close a second time.
            _isApplied = true; 
            
            Apply();
            _navigationService.TryDisposeAndClose(this);
        }
        
        public IAsyncMobileRelayCommand ChooseStrategyFundsInManagementCommand { get; set; }

        public IAsyncMobileRelayCommand ChooseFollowersCountCommand { get; set; }

        public IAsyncMobileRelayCommand ChooseRoiPeriodCommand { get; set; }

        public IAsyncMobileRelayCommand ChooseRoiPercentCommand { get; set; }

        public IAsyncMobileRelayCommand ChooseAccountDialogCommand { get; }
        
        public IAsyncMobileRelayCommand ChooseStrategyAgeCommand { get; }
        
        public IMobileCommand ResetFiltersCommand { get; }
        
        public IMobileCommand ApplyFilterCommand { get; }
        
        public ISliderViewModel CommissionRateSliderViewModel { get; }
        
        public ISliderViewModel ManagementFeeSliderViewModel { get; }
        
        public ISliderViewModel PerformanceFeeSliderViewModel { get; }

        public string AnalyticScreenId => "StrategyProvidersFilter";

        public string Title => MobileStrings.StrategyProvidersFilterViewModel_FilterStrategies;

        public StrategyProviderAccountType SelectedAccountType
        {
            get => _selectedAccountTypeField.Get();
            set => _selectedAccountTypeField.Set(value);
        }

        public StrategyAge SelectedStrategyAge
        {
            get => _selectedStrategyAgeField.Get();
            set => _selectedStrategyAgeField.Set(value);
        }

        public StrategyRoi SelectedStrategyRoi
        {
            get => _selectedStrategyRoiField.Get();
            set => _selectedStrategyRoiField.Set(value);
        }

        public StrategyRoiPeriod SelectedStrategyRoiPeriod
        {
            get => _selectedStrategyTimeOfWorkField.Get();
            set => _selectedStrategyTimeOfWorkField.Set(value);
        }

        public StrategyFollowersAmount SelectedStrategyFollowersAmount
        {
            get => _selectedStrategyFollowersAmountField.Get();
            set => _selectedStrategyFollowersAmountField.Set(value);
        }

        public StrategyFundsInManagement SelectedStrategyFundsInManagement
        {
            get => _selectedStrategyFundsInManagementField.Get();
            set => _selectedStrategyFundsInManagementField.Set(value);
        }

        private void ResetFilters()
        {
            // Resetting only changes the local screen state, and nothing is stored until Apply
            // runs. Account type is set explicitly to All. The other enums go to default, which is
            // the member whose underlying value is zero.
            SelectedAccountType = StrategyProviderAccountType.All;
            SelectedStrategyAge = default;
            SelectedStrategyRoi = default;
            SelectedStrategyRoiPeriod = default;
            SelectedStrategyFollowersAmount = default;
            SelectedStrategyFundsInManagement = default;

            CommissionRateSliderViewModel.Reset();
            ManagementFeeSliderViewModel.Reset();
            PerformanceFeeSliderViewModel.Reset();
        }

        // This runs the same apply-and-close sequence as HandleBackPressed, but without the
        // _isApplied guard.
        private void ApplyFilter()
        {
            Apply();
            _navigationService.TryDisposeAndClose(this);
        }

        // Each Choose method passes four things to ShowDialog: its localized title, its option
        // array, the current selection so the dialog can mark it, ToDisplayName for labels, and a
        // setter lambda that writes the pick back through the matching property.
        private async Task ChooseAccount()
        {
            await ShowDialog(MobileStrings.AccountType, AccountTypes, SelectedAccountType, value => value.ToDisplayName(),
                value =>  SelectedAccountType = value);
        }

        private async Task ChooseStrategyAge()
        {
            await ShowDialog(MobileStrings.StrategyAge, StrategyAges, SelectedStrategyAge, value => value.ToDisplayName(),
             value => SelectedStrategyAge = value);
        }

        // This method shares its name with the StrategyFundsInManagement enum type.
        // ChooseStrategyFundsInManagementCommand is the command bound to it.
        private async Task StrategyFundsInManagement()
        {
            await ShowDialog(MobileStrings.Copying_Capital_Live, StrategyFundsInManagements, SelectedStrategyFundsInManagement,
                value => value.ToDisplayName(), value => SelectedStrategyFundsInManagement = value);
        }

        private async Task ChooseFollowersCount()
        {
            await ShowDialog(MobileStrings.Copiers, StrategyFollowersAmounts, SelectedStrategyFollowersAmount,
                    value => value.ToDisplayName(),
                value => SelectedStrategyFollowersAmount = value);
        }

        private async Task ChooseRoiPeriod()
        {
            await ShowDialog(MobileStrings.Copy_RoiPeriod, StrategyRoiPeriods, SelectedStrategyRoiPeriod,
                    value => value.ToDisplayName(),
                value => SelectedStrategyRoiPeriod = value);
        }

        private async Task ChooseRoiPercent()
        {
            await ShowDialog(MobileStrings.ROI_Percent, StrategyRois, SelectedStrategyRoi, value => value.ToDisplayName(),
              value => SelectedStrategyRoi = value);
        }

        // This is a generic helper used by all six pickers. The setterAction callback lets one
        // method update whichever selection the caller owns.
        private async Task ShowDialog<T>(string title, T[] items, T selectedItem,
            Func<T, string> displayNameAccessor, Action<T> setterAction)
        {
            DialogResult<T> result =
                await _dialogService.ShowSingleChoiceItemsDialogAsync(title, items, selectedItem, displayNameAccessor);
            // Only a successful result writes back. A dismissed or cancelled dialog leaves the
            // previous selection unchanged.
            if (result.IsSuccess)
            {
                setterAction.Invoke(result.Value);
            }
        }

        // Sorting type and search text are not edited on this screen. They are copied from the
        // storage's current settings so that applying a filter keeps them as they were. Everything
        // else comes from the selections and the three slider values.
        private void Apply()
        {
            StrategyProvidersSortingType sortingType = _strategyProvidersFilterSettingsStorage.CurrentSettings.SortingType;
            string searchText = _strategyProvidersFilterSettingsStorage.CurrentSettings.SearchText;       
            var
            newStrategyProvidersFilterSettings = new ImmutableStrategyProvidersFilterSettings(SelectedAccountType,
                SelectedStrategyAge, SelectedStrategyRoi, SelectedStrategyRoiPeriod,
                SelectedStrategyFollowersAmount, SelectedStrategyFundsInManagement, sortingType, searchText, 
                CommissionRateSliderViewModel.Value, ManagementFeeSliderViewModel.Value, PerformanceFeeSliderViewModel.Value);
            
            // The new settings are stored first, and the analytics event is then built from that
            // same object. The tracked values therefore match exactly what was applied.
            _strategyProvidersFilterSettingsStorage.ApplySettings(newStrategyProvidersFilterSettings);
            _analyticService.Track(newStrategyProvidersFilterSettings.ToAnalyticEvent());
        }

        // Every selection and all three slider values are overwritten with the storage's current
        // settings. This keeps the screen in step when settings change from elsewhere, including
        // after this screen's own Apply.
        private void OnFilterSettingsChanged()
        {
            IStrategyProvidersFilterSettings filterSettings = _strategyProvidersFilterSettingsStorage.CurrentSettings;

            SelectedAccountType = filterSettings.AccountType;
            SelectedStrategyAge = filterSettings.Age;
            SelectedStrategyRoi = filterSettings.Roi;
            SelectedStrategyRoiPeriod = filterSettings.RoiPeriod;
            SelectedStrategyFollowersAmount = filterSettings.FollowersAmount;
            SelectedStrategyFundsInManagement = filterSettings.FundsInManagement;
            CommissionRateSliderViewModel.Value = filterSettings.CommissionRate;
            ManagementFeeSliderViewModel.Value = filterSettings.ManagementFee;
            PerformanceFeeSliderViewModel.Value = filterSettings.PerformanceFee;
        }

        // The event handler is removed first, so that a SettingsChanged raised during teardown
        // cannot write into fields or sliders that are already disposed. The commands are held
        // through interface types, so they are cast to IDisposable to release them.
        public void Dispose()
        {
            _strategyProvidersFilterSettingsStorage.SettingsChanged -= OnFilterSettingsChanged;
            
            _selectedAccountTypeField.Dispose();
            _selectedStrategyAgeField.Dispose();
            _selectedStrategyRoiField.Dispose();
            _selectedStrategyTimeOfWorkField.Dispose();
            _selectedStrategyFollowersAmountField.Dispose();
            _selectedStrategyFundsInManagementField.Dispose();
            
            CommissionRateSliderViewModel.Dispose();
            ManagementFeeSliderViewModel.Dispose();
            PerformanceFeeSliderViewModel.Dispose();

            ((IDisposable)ChooseAccountDialogCommand).Dispose();
            ((IDisposable)ChooseStrategyAgeCommand).Dispose();
            ((IDisposable)ChooseRoiPercentCommand).Dispose();
            ((IDisposable)ChooseRoiPeriodCommand).Dispose();
            ((IDisposable)ChooseFollowersCountCommand).Dispose();
            ((IDisposable)ChooseStrategyFundsInManagementCommand).Dispose();
            ((IDisposable)ApplyFilterCommand).Dispose(); 
            ((IDisposable)ResetFiltersCommand).Dispose();
        }
    }
}
