/*
 * Tells the mapper how to persist an indicator settings memento. TypeId and InstanceId are mapped
 * as plain values, Parameters through MapAsReference and LineStyles through MapAsCollection. Each
 * entry pairs a stored name with getter and setter lambdas.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Persistence.Mementoes
{
	public class IndicatorSettingsMementoMap : ClassMap<Mobile.ViewModels.Chart.Settings.IndicatorSettingsMemento>
	{
		public IndicatorSettingsMementoMap()
		{
			Map(nameof(Mobile.ViewModels.Chart.Settings.IndicatorSettingsMemento.TypeId), m => m.TypeId, (m, value) => m.TypeId = value);
			Map(nameof(Mobile.ViewModels.Chart.Settings.IndicatorSettingsMemento.InstanceId), m => m.InstanceId, (m, value) => m.InstanceId = value);
			MapAsReference(nameof(Mobile.ViewModels.Chart.Settings.IndicatorSettingsMemento.Parameters), m => m.Parameters, (m, value) => m.Parameters = value);
			MapAsCollection(nameof(Mobile.ViewModels.Chart.Settings.IndicatorSettingsMemento.LineStyles), m => m.LineStyles, (m, value) => m.LineStyles = value);
		}
	}
}
