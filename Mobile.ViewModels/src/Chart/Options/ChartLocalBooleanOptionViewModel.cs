/*
 * Exposes one chart option flag as an on/off setting stored in the persistence service's Options
 * bit set. The base class reads the current value through the lambda that tests this flag.
 * SetValue sets or clears only this flag's bit and leaves the other flags as they are. The
 * instance listens to OptionsUpdated from construction until Dispose.
 */
using Core.Container.Attributes;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.Settings;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.Scoped, "Chart", typeof (IChartLocalBooleanOptionViewModel))]
	public class ChartLocalBooleanOptionViewModel : ChartBooleanOptionViewModelBase, IChartLocalBooleanOptionViewModel
	{
		private readonly ChartOption _chartOption;

		protected readonly IChartSettingsPersistenceService ChartSettingsPersistenceService;

		public ChartLocalBooleanOptionViewModel(
			ChartOption chartOption,
			IChartSettingsPersistenceService chartSettingsPersistenceService,
			IMobileRelayCommandFactory mobileRelayCommandFactory
		)
		: base(mobileRelayCommandFactory, () => ((ChartOption)chartSettingsPersistenceService.Options).HasBitFlag(chartOption))
		{
			ChartSettingsPersistenceService = chartSettingsPersistenceService;
			_chartOption = chartOption;

			ChartSettingsPersistenceService.OptionsUpdated += OnOptionsUpdated;
		}

		public string Name => _chartOption.ToDisplayName();

		protected override void SetValue(bool latestValue)
		{
			if (latestValue)
			{
				// OR turns on just this bit: Options 0b0101 with flag 0b0010 becomes 0b0111.
				ChartSettingsPersistenceService.Options |= (Mobile.Domain.Chart.ChartOption)_chartOption;
			}
			else
			{
				// AND with the complement clears just this bit: 0b0111 with flag 0b0010 becomes
				// 0b0101.
				ChartSettingsPersistenceService.Options &= ~(Mobile.Domain.Chart.ChartOption)_chartOption;
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			ChartSettingsPersistenceService.OptionsUpdated -= OnOptionsUpdated;
		}
	}
}
