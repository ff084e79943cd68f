/*
 * Lets the user pick the spark chart period from three options: hour, day and week. The chosen
 * period is written to spark chart settings storage. The constructor selects the option matching
 * the stored period. The change callback treats its first run as that initial selection, so it
 * stores the value without sending analytics. Later picks are both stored and tracked.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Persistence;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Settings
{
    [Export(InstanceKind.New, typeof(ISparkChartSettingsViewModel))]
    public sealed class SparkChartSettingsViewModel : ViewModel, ISparkChartSettingsViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly IMobileThreadSafeField<IListOptionViewModelWithValue<SparkChartPeriod>> _sparkChartPeriodThreadSafeField;
        private readonly ISparkChartSettingsStorage _sparkChartSettingsStorage;
        /// <summary>
        /// This is false until the first change callback has run. It separates the constructor's
        /// initial selection from user choices.
        /// </summary>
        private bool _isInitialized;

        public SparkChartSettingsViewModel(ISparkChartSettingsStorage sparkChartSettingsStorage,
                                           IAnalyticService analyticService,
                                           IPickerNavigationCommandFactory pickerNavigationCommandFactory,
                                           IListOptionViewModelsFactory listOptionViewModelsFactory)
        {
            _sparkChartSettingsStorage = sparkChartSettingsStorage;
            _analyticService = analyticService;
            _sparkChartPeriodThreadSafeField = this.CreateMutable<IListOptionViewModelWithValue<SparkChartPeriod>>(OnSparkChartPeriodChanged);
            Options = new[]
            {listOptionViewModelsFactory.Create(() => MobileStrings.PastHour_m1, SparkChartPeriod.Hour),
             listOptionViewModelsFactory.Create(() => MobileStrings.PastDay_m30, SparkChartPeriod.Day),
             listOptionViewModelsFactory.Create(() => MobileStrings.PastWeek_H3, SparkChartPeriod.Week)};

            // First throws if the stored period matches none of the three options.
            SelectedSparkChartPeriod = Options.First(period => _sparkChartSettingsStorage.SparkChartPeriod == period.Value);
            SelectSparkChartPeriodCommand = pickerNavigationCommandFactory.Create(
                result => SelectedSparkChartPeriod = result,
                () => MobileStrings.Settings_TimeframeForSparkCharts,
                () => Options,
                () => SelectedSparkChartPeriod);
        }

        public IEnumerable<IListOptionViewModelWithValue<SparkChartPeriod>> Options { get; }
        public IMobileCommand SelectSparkChartPeriodCommand { get; }

        public IListOptionViewModelWithValue<SparkChartPeriod> SelectedSparkChartPeriod
        {
            get => _sparkChartPeriodThreadSafeField.Get();
            set => _sparkChartPeriodThreadSafeField.Set(value, nameof(SelectedSparkChartPeriod));
        }

        private void OnSparkChartPeriodChanged(IListOptionViewModelWithValue<SparkChartPeriod> sparkChartPeriod)
        {
            if (_isInitialized)
            {
                // The event is sent with the period's enum name as text.
                _analyticService.Track(new SparkChartsSettingsOpenedEvent(sparkChartPeriod.Value.ToString()));
            }

            // Storage is written on every change, including the first one.
            _sparkChartSettingsStorage.SparkChartPeriod = sparkChartPeriod.Value;
            _isInitialized = true;
        }

        /// <summary>
        /// The options created by the factory are disposed along with the command and the field.
        /// </summary>
        public void Dispose()
        {
            SelectSparkChartPeriodCommand.Dispose();
            _sparkChartPeriodThreadSafeField.Dispose();
            Options.DisposeAll();
        }
    }
}
