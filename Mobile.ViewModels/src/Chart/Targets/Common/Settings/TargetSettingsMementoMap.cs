/*
 * Maps the memento's one property to the key "DisplayAllSupportResistances" through a getter and a
 * setter.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Chart.Targets.Common.Settings
{
	public class TargetSettingsMementoMap : ClassMap<TargetSettingsMemento>
	{
		public TargetSettingsMementoMap()
		{
			Map("DisplayAllSupportResistances",
				t => t.DisplayAllSupportResistances,
				(t, value) => t.DisplayAllSupportResistances = value);
		}
	}
}
