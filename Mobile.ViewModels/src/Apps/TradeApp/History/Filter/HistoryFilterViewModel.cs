/*
 * Edits the trade-history filter: period, sort field, sort direction and a custom date range,
 * applied either to all symbols or to one symbol. Each value lives in a thread-safe field whose
 * change handler refreshes the derived flags and writes the whole settings record to storage
 * through ApplyFilter, unless validation reports errors. The constructor seeds the fields from the
 * all-symbols settings. InitializeAsync then picks the target symbol and reloads the values from
 * that target's settings. Dialog commands let the user pick enum values, and Dispose releases the
 * fields and commands.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Time;
using Mobile.Domain.Trade.History;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Validation;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    [Export(InstanceKind.Shareable, typeof(IHistoryFilterViewModel), typeof(HistoryFilterViewModel))]
    public sealed class HistoryFilterViewModel : PageViewModel<HistoryFilterViewModelParameters>, IHistoryFilterViewModel
    {
        /// <summary>
        /// Created in the constructor and cancelled in Dispose.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IDialogService _dialogService;
        /// <summary>
        /// Both date fields hold user-time-zone values. Storage keeps UTC, so values are converted
        /// on every read from storage and every write to it.
        /// </summary>
        private readonly IMobileThreadSafeField<DateTime> _fromDateField;
        private readonly IHistoryFilterSettingsStorage _historyFilterSettingsStorage;
        /// <summary>
        /// These calculated fields do not track their inputs on their own; the change handlers
        /// below refresh them explicitly.
        /// </summary>
        private readonly ICalculatedField<bool> _isCustomPeriodControlsAvailableField;
        private readonly ICalculatedField<bool> _isInDefaultStateField;
        private readonly IMobileThreadSafeField<HistoryFilterPeriod> _periodField;
        private readonly IMobileThreadSafeField<HistoryFilterSortByOptions> _sortByField;
        private readonly IMobileThreadSafeField<HistoryFilterSortingType> _sortTypeField;
        private readonly IMobileThreadSafeField<DateTime> _toDateField;
        private readonly IUserTimeService _userTimeService;
        /// <summary>
        /// Null means the all-symbols settings are the target. It is set in InitializeAsync.
        /// </summary>
        private string? _symbolName;

        public HistoryFilterViewModel(
            IHistoryFilterSettingsStorage historyFilterSettingsStorage,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IUserTimeService userTimeService,
            IDialogService dialogService,
            IHistoryFilterViewModelValidator validator,
            IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, EmptyValidator.Instance, validationAdapterFactory, ValidationMode.Always)
        {
            _cancellationToken = privateCancellationTokenFactory.Create();
            _historyFilterSettingsStorage = historyFilterSettingsStorage;
            _userTimeService = userTimeService;
            _dialogService = dialogService;

            // Seeding from the all-symbols settings gives every field a value before
            // InitializeAsync runs. Each field gets its own handler, which runs when the value
            // changes.
            _periodField = MobileThreadSafeFields.CreateMutable(this, _historyFilterSettingsStorage.CurrentAllSymbolsSettings.Period, PeriodFieldChanged);
            _sortByField = MobileThreadSafeFields.CreateMutable(this, _historyFilterSettingsStorage.CurrentAllSymbolsSettings.SortBy, SortByFieldChanged);
            _sortTypeField = MobileThreadSafeFields.CreateMutable(this, _historyFilterSettingsStorage.CurrentAllSymbolsSettings.SortingType, SortTypeFieldChanged);
            _fromDateField = MobileThreadSafeFields.CreateMutable(this, ToUserTime(_historyFilterSettingsStorage.CurrentAllSymbolsSettings.FromDateUtc), FromDateFieldChanged);
            _toDateField = MobileThreadSafeFields.CreateMutable(this, ToUserTime(_historyFilterSettingsStorage.CurrentAllSymbolsSettings.ToDateUtc), ToDateFieldChanged);

            // True only while Period is Custom; this flag switches on the date controls.
            _isCustomPeriodControlsAvailableField = CalculatedFields.CreateCalculatedField(this, nameof(IsCustomPeriodControlsAvailable), () => Period == HistoryFilterPeriod.Custom);
            _isInDefaultStateField = CalculatedFields.CreateCalculatedField(this, nameof(IsInDefaultState), GetIsInDefaultState);

            ResetDefaultCommand = mobileRelayCommandFactory.Create(ResetDefault);
            ChooseSortByCommand = asyncMobileRelayCommandFactory.Create(ShowSortByDialog);
            ChooseTypeCommand = asyncMobileRelayCommandFactory.Create(ShowTypeDialog);
            ChoosePeriodCommand = asyncMobileRelayCommandFactory.Create(ShowPeriodDialog);

            // The base was constructed with an empty validator, and the real one is attached only
            // here, after every field it reads exists.
            SetValidator(validator);
        }

        public override String Title => MobileStrings.HistoryFilter;
        public override String AnalyticScreenId => "HistoryFilter";

        public IMobileCommand ResetDefaultCommand { get; }

        public HistoryFilterSortByOptions SortBy
        {
            get => _sortByField.Get();
            set => _sortByField.Set(value, nameof(SortBy));
        }

        /// <summary>
        /// A fresh array of all enum values is built on each read.
        /// </summary>
        public HistoryFilterSortByOptions[] SortByOptions => EnumExtensions.GetValues<HistoryFilterSortByOptions>();

        public HistoryFilterSortingType SortingType
        {
            get => _sortTypeField.Get();
            set => _sortTypeField.Set(value, nameof(SortingType));
        }

        public HistoryFilterSortingType[] SortTypeOptions => EnumExtensions.GetValues<HistoryFilterSortingType>();

        public HistoryFilterPeriod Period
        {
            get => _periodField.Get();
            set => _periodField.Set(value, nameof(Period));
        }

        public HistoryFilterPeriod[] PeriodOptions => EnumExtensions.GetValues<HistoryFilterPeriod>();
        public Boolean IsCustomPeriodControlsAvailable => _isCustomPeriodControlsAvailableField.Value;
        public Boolean IsInDefaultState => _isInDefaultStateField.Value;

        public DateTime FromDate
        {
            get => _fromDateField.Get();
            set => _fromDateField.Set(value, nameof(FromDate));
        }

        public DateTime ToDate
        {
            get => _toDateField.Get();
            set => _toDateField.Set(value, nameof(ToDate));
        }

        public IAsyncMobileRelayCommand ChooseSortByCommand { get; }
        public IAsyncMobileRelayCommand ChooseTypeCommand { get; }
        public IAsyncMobileRelayCommand ChoosePeriodCommand { get; }

        private DateTime ToUserTime(DateTime dateTimeInUtc) =>
            _userTimeService.UtcToUserTime(dateTimeInUtc);

        private DateTime ToUtc(DateTime dateTimeInUserTimeZone) =>
            _userTimeService.UserTimeToUtc(dateTimeInUserTimeZone);

        /// <summary>
        /// Errors leave storage untouched. They are checked afresh: this runs as a field changes, before the
        /// validation's own low-priority recheck, so the cached errors still belong to the previous values.
        /// Both dates are converted back to UTC, and a null symbol name writes the all-symbols settings.
        /// </summary>
        private void ApplyFilter()
        {
            RefreshErrors();
            if (HasErrors) return;

            if (_symbolName is null)
            {
                _historyFilterSettingsStorage.ApplyAllSymbolsSettings(new ImmutableHistoryFilterSymbolSettings(Period, SortBy, SortingType, ToUtc(FromDate), ToUtc(ToDate)));
            }
            else
            {
                _historyFilterSettingsStorage.ApplySettings(
                    new ImmutableHistoryFilterSymbolSettings(Period, SortBy, SortingType, ToUtc(FromDate), ToUtc(ToDate)),
                    _symbolName
                );
            }
        }

        /// <summary>
        /// Resets only the three choice values; the dates are left as they are. Each assignment
        /// goes through its setter, so the filter can be applied up to three times, once per
        /// changed value.
        /// </summary>
        private void ResetDefault()
        {
            SortBy = HistoryFilterSortByOptions.CloseAndOpenTime;
            SortingType = HistoryFilterSortingType.Ascending;
            Period = HistoryFilterPeriod.ForTheLastMonth;
        }

        /// <summary>
        /// The dates play no part in the default state, so a reset filter counts as default
        /// whatever range it holds.
        /// </summary>
        private Boolean GetIsInDefaultState() =>
            SortBy == HistoryFilterSortByOptions.CloseAndOpenTime &&
            SortingType == HistoryFilterSortingType.Ascending &&
            Period == HistoryFilterPeriod.ForTheLastMonth;

        private void PeriodFieldChanged()
        {
            // Period is the only input of the custom-controls flag and one of three inputs of the
            // default-state flag, so both flags are refreshed before storage is written.
            _isCustomPeriodControlsAvailableField.Refresh();
            _isInDefaultStateField.Refresh();
            ApplyFilter();
        }

        private void SortByFieldChanged()
        {
            _isInDefaultStateField.Refresh();
            ApplyFilter();
        }

        private void FromDateFieldChanged()
        {
            // In the default state Period is ForTheLastMonth, and date edits are not written to
            // storage here. They reach storage with the next change that does call ApplyFilter.
            // Dates do not affect the default-state flag, so it is not refreshed.
            if (IsInDefaultState) return;

            ApplyFilter();
        }

        private void ToDateFieldChanged()
        {
            if (IsInDefaultState) return;

            ApplyFilter();
        }

        private void SortTypeFieldChanged()
        {
            _isInDefaultStateField.Refresh();
            ApplyFilter();
        }

        protected override async Task InitializeAsync(HistoryFilterViewModelParameters parameters, Core.Tools.Cancellation.IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);
            // On cancellation the fields keep the all-symbols values and _symbolName stays null.
            if (cancellationToken.IsCanceled) return;

            // Set before the fields are assigned, so any handler fired by the assignments below
            // writes to this symbol's settings rather than to the all-symbols ones.
            _symbolName = parameters.SymbolName;
            var settings = _symbolName is not null
                ? _historyFilterSettingsStorage.GetCurrentSettingsForSymbol(_symbolName)
                : _historyFilterSettingsStorage.CurrentAllSymbolsSettings;

            // Each assignment can fire its handler, which writes a record combining the values
            // already loaded with those still holding the constructor's seed.
            Period = settings.Period;
            SortBy = settings.SortBy;
            SortingType = settings.SortingType;
            // Stored UTC values are shown in the user's time zone; ApplyFilter converts them back.
            FromDate = ToUserTime(settings.FromDateUtc);
            ToDate = ToUserTime(settings.ToDateUtc);
        }

        private async Task ShowSortByDialog()
        {
            await ShowDialog(MobileStrings.SortBy, SortByOptions, SortBy,
                value => value.ToDisplayName(),
                value => SortBy = value
            );
        }

        private async Task ShowTypeDialog()
        {
            await ShowDialog(MobileStrings.Type, SortTypeOptions, SortingType,
                value => value.ToDisplayName(),
                value => SortingType = value
            );
        }

        private async Task ShowPeriodDialog()
        {
            await ShowDialog(MobileStrings.Period, PeriodOptions, Period,
                value => value.ToDisplayName(),
                value => Period = value
            );
        }

        /// <summary>
        /// Shows a single-choice dialog with the current value preselected. The setter runs only on
        /// success, so dismissing the dialog leaves the value, and storage, unchanged. The setter
        /// goes through the property, so the normal change handler and ApplyFilter follow.
        /// </summary>
        private async Task ShowDialog<T>(String title, T[] items, T selectedItem, Func<T, String> displayNameAccessor, Action<T> setterAction)
        {
            var result = await _dialogService.ShowSingleChoiceItemsDialogAsync(title, items, selectedItem, displayNameAccessor);
            if (result.IsSuccess)
            {
                setterAction.Invoke(result.Value!);
            }
        }

        public override void Dispose()
        {
            // Cancels the view model's own token first, then disposes the fields and commands
            // before the base.
            _cancellationToken.Cancel();
            _periodField.Dispose();
            _sortByField.Dispose();
            _sortTypeField.Dispose();
            _fromDateField.Dispose();
            _toDateField.Dispose();

            ResetDefaultCommand.Dispose();
            ChooseSortByCommand.Dispose();
            ChoosePeriodCommand.Dispose();
            ChooseTypeCommand.Dispose();
            base.Dispose();
        }
    }
}
