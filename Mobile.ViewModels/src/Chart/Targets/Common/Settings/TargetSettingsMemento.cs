/*
 * Settings state with one flag: whether all support and resistance levels are displayed.
 */
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Chart.Targets.Common.Settings
{
	public class TargetSettingsMemento : IRootMemento
	{
		public bool DisplayAllSupportResistances { get; set; }
	}
}
