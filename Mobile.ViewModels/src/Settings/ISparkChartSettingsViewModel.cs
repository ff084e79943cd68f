/*
 * Declares the spark chart periods, hour, day or week, and the settings view model that lists them
 * as options. The selected period is read-only, so a change goes through
 * SelectSparkChartPeriodCommand.
 */
using Mobile.ViewModels.Controls.ListOption;
using Core.Binding.Core;
using System.Collections.Generic;

namespace Mobile.ViewModels.Settings
{
    public enum SparkChartPeriod
    {
        Hour,
        Day,
        Week
    }

    public interface ISparkChartSettingsViewModel
    {
        IListOptionViewModelWithValue<SparkChartPeriod> SelectedSparkChartPeriod { get; }
        IEnumerable<IListOptionViewModelWithValue<SparkChartPeriod>> Options { get; }

        IMobileCommand SelectSparkChartPeriodCommand { get; }
    }
}
